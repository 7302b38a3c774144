/*
 * Triggers the data layer's monthly-record and entry-record syncs and returns each integer result
 * unchanged.
 */
using ParkingData;
using ParkingModel;

namespace ParkingBll
{
    public class NoUploadedRecordBll
    {
        NoUploadedRecord syscRecord = new NoUploadedRecord();

        public int SyncMonthRecord()
        {
            return syscRecord.SyncMonthRecord();
        }

        public int SyncCarInRecord()
        {
            return syscRecord.SyncCarInRecord(); 
        }
    }
}
