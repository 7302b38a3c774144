/*
 * Supplies ID-card download tables from one DownLoadIdCardDAL. These cover all cards, a
 * language-filtered set, new cards, one card in one language, load data by card number, and card
 * IDs. It also reads and sets the outbound valid time. Every method forwards unchanged.
 */
using System.Data;
using Model;
using SQLDAL;


namespace BLL
{
    public class DownLoadIdCardBLL
    {
        private SQLDAL.DownLoadIdCardDAL DAL = new DownLoadIdCardDAL();

        public DataTable DownLoadIDCard()
        {
            return DAL.DownLoadIDCard();
        }
        public DataTable DownLoadIDCardLang(string strlang)
        {
            return DAL.DownLoadIDCardLang(strlang);
        }
        public DataTable DownLoadIDCardNew()
        {
            return DAL.DownLoadIDCardNew();
        }
        /// <summary>
        /// Overload that narrows DownLoadIDCard to one card number and one language.
        /// </summary>
        public DataTable DownLoadIDCard(string cardno, string strlang)
        {
            return DAL.DownLoadIDCard(cardno, strlang);
        }
        public DataTable ReturnIDCardTb()
        {
            return DAL.ReturnIDCardTb();
        }
        /// <summary>
        /// Load data for a single card number, straight from the DAL.
        /// </summary>
        public DataTable DownLoadIDCardLoad(string cardno)
        {
            return DAL.DownLoadIDCardLoad(cardno);
        }
        public DataTable DownLoadIDCardID()
        {
            return DAL.DownLoadIDCardID();
        }
        /// <summary>
        /// 出站有效时间
        /// </summary>
        /// <returns></returns>
        public string GetDownLoadCardOutTime()
        {
            return DAL.GetDownLoadCardOutTime();
        }
        /// <summary>
        /// Stores the outbound valid time as an int; GetDownLoadCardOutTime is the matching read
        /// and returns a string.
        /// </summary>
        public void DownLoadCardOuttime(int outime)
        {
            DAL.DownLoadCardOuttime(outime);
        }
    }
}
