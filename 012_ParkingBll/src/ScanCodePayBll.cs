/*
 * Passes a scan-code payment record unchanged to the data layer and returns that layer's integer
 * result.
 */
using ParkingModel;
using ParkingData;
using ParkingSqlHelper;

namespace ParkingBll
{
    public class ScanCodePayBll
    {
        ScanCodePayDal dal = new ScanCodePayDal();

        public int AddScanCodePay(MyScanCodePay model)
        {
            return dal.AddScanCodePay(model);
        }
    }
}
