/*
 * Forwards advert reads and writes to one AdvertDAL held by each AdvertBLL and adds no logic of
 * its own. Queries return the data layer's DataTable or string, and updates and inserts return its
 * int unchanged. There is no try/catch, so any exception from the data layer reaches the caller.
 */
using ParkingData;
using System.Data;
using System.Data.SqlClient;
namespace ParkingBll
{
    public class AdvertBLL
    {
        /// <summary>
        /// Every method below delegates to this one instance, so results come straight from the
        /// data layer.
        /// </summary>
        private AdvertDAL dal = new AdvertDAL();
        public DataTable GetAdvertDatas()
        {
            return dal.GetAdvertDatas();
        }

        public DataTable GetChannels(int iCtrlNo)
        {
            return dal.GetChannels(iCtrlNo);
        }

        /// <summary>
        /// Arguments are passed on in the same order; iCtrlNo is an int here, while InsertAdvert
        /// takes CtrlNo as a string.
        /// </summary>
        public int UpdateAdvert(string strImagePath,string strVideoPath,string strAudioPath,bool isLoaded,int iCtrlNo)
        {
            return dal.UpdateAdvert(strImagePath, strVideoPath, strAudioPath, isLoaded, iCtrlNo);
        }

        public int InsertAdvert(string CtrlNo, bool advertStatus, int advertType, string stringContent, string audioUrl, string imageUrl, string videoUrl, string startTime, string endTime, bool isLoaded)
        {
            return dal.InsertAdvert(CtrlNo, advertStatus, advertType, stringContent, audioUrl, imageUrl, videoUrl, startTime, endTime, isLoaded);
        }

        public string GetAllCtrlNo()
        {
            return dal.GetAllCtrlNo();
        }
        public int UpdateStauts(int iCtrlNo)
        {
            return dal.UpdateStauts(iCtrlNo);
        }
    }
}
