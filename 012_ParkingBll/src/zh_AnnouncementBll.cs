/*
 * Forwards an announcement model to zh_AnnouncementDal.SetAnnouncement and returns that call's
 * integer result unchanged.
 */
using ParkingData;
using ParkingModel;

namespace ParkingBll
{
    public class zh_AnnouncementBll
    {
        zh_AnnouncementDal dal = new zh_AnnouncementDal();
        public int SetAnnouncement(zh_Announcement model)
        {
            return dal.SetAnnouncement(model);
        }
    }
}
