using ParkingModel;
using ParkingSqlHelper;

namespace ParkingBll
{
    public partial class enterCarBll
    {

    }
}
