/*
 * Front for CardTypeSetDAL covering card types, door types, group names, advanced-setting
 * dropdowns, card-issue parameters and print titles. Each method forwards its arguments to the
 * same-named DAL method and returns its result unchanged. The class adds no validation, caching or
 * ordering rules, so any check on the passed filters or tables happens in the DAL.
 */
using SQLDAL;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace BLL
{
    public class CardTypeSetBLL
    {
        /// <summary>
        /// One DAL per instance; the BLL keeps no other state.
        /// </summary>
        private SQLDAL.CardTypeSetDAL dal = new SQLDAL.CardTypeSetDAL();

        #region JSONString
        /// <summary>
        /// 门禁增加，权限决定卡类型，替代高级设置CardType()
        /// </summary>
        /// <param name="sWhere"></param>
        /// <returns></returns>
        public DataSet GetCardType(string sWhere = "1=1")
        {
            // With no argument the filter text is "1=1", a condition true for every row, so
            // callers omitting sWhere get the unfiltered card-type set; any other text reaches the
            // DAL as is.
            return dal.GetCardType(sWhere);
        }
        /// <summary>
        /// Hands the edited card-type table to the DAL for saving; nothing is returned, so failures
        /// surface only as exceptions from the DAL.
        /// </summary>
        public void UpdateCardType(DataTable dt)
        {

            dal.UpdateCardType(dt);
        }
        #endregion

        /// <summary>
        /// 门禁  CardIDType  且仓库 仓库卡 
        /// 门禁 根据权限控制ID CardIDType
        /// </summary>
        /// <returns></returns>
        public DataTable GetGetCardTypeToTrue()
        {
            return dal.GetGetCardTypeToTrue();

        }
        /// <summary>
        /// 返回非14 15的数据 复选 单选
        /// </summary>
        /// <returns></returns>
        public DataTable GetGetFXCardTypeToTrue()
        {
            return dal.GetGetFXCardTypeToTrue();

        }
        /// <summary>
        /// Door-access card types as returned by the DAL, with no filtering here.
        /// </summary>
        public DataTable MJGetCardTypeT()
        {
            return dal.MJGetCardTypeT();
        }
        /// <summary>
        /// Door category names, taken straight from the DAL.
        /// </summary>
        public DataTable GetDoorLeiNames()
        {
            return dal.GetDoorLeiNames();

        }
        /// <summary>
        /// 门禁,获取除卡类型分组组名
        /// </summary>
        /// <returns></returns>
        public DataTable MJGetGroupName()
        {
            return dal.MJGetGroupName();

        }


        /// <summary>
        /// 根据权限值得到卡类型
        /// </summary>
        /// <returns></returns>
        public DataTable MJGetCardTypese()
        {
            return dal.MJGetCardTypese();

        }
        /// <summary>
        /// Door-access door types, the door counterpart of MJGetCardTypese.
        /// </summary>
        public DataTable MJGetDoorTypese()
        {
            return dal.MJGetDoorTypese();

        }
        /// <summary>
        /// Saves an edited door-type table through the DAL; there is no return value to check.
        /// </summary>
        public void UpdateMjDoorType(System.Data.DataTable dt)
        {

            dal.UpdateMjDoorType(dt);
        }

        /// <summary>
        /// Saves an edited card-type table through the DAL; there is no return value to check.
        /// </summary>
        public void UpdateMjCardType(System.Data.DataTable dt)
        {

            dal.UpdateMjCardType(dt);
        }
        /// <summary>
        /// 高级设置，硬件参数下拉
        /// </summary>
        /// <returns></returns>
        public DataTable GetSFStant()
        {
            return dal.GetSFStant();
        }
        /// <summary>
        /// 高级设置,卡类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetKLCardType()
        {
            return dal.GetKLCardType();
        }
        /// <summary>
        /// 高级设置,根据月份调整
        /// </summary>
        /// <returns></returns>
        public DataTable GetMonth()
        {
            return dal.GetMonth();
        }
        /// <summary>
        /// 设置页面,ID卡类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetIDCardType()
        {
            return dal.GetIDCardType();
        }
        /// <summary>
        /// 高级设置，出车批录入模式
        /// </summary>
        /// <returns></returns>
        public DataTable GetCarBatch()
        {
            return dal.GetCarBatch();
        }
        /// <summary>
        /// 发卡页面,返回该卡类型绑定的发卡参数
        /// </summary>
        /// <param name="CardType"></param>
        /// <returns></returns>
        public DataTable GetTypeTo(string CardType)
        {
            return dal.GetTypeTo(CardType);
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="FTitle"></param>
        /// <param name="Footer"></param>
        public void AddPrint(string Title, string FTitle, string Footer)
        {
            dal.AddPrint(Title, FTitle, Footer);
        }
        /// <summary>
        /// 获取打印内容
        /// </summary>
        /// <returns></returns>
        public DataTable GetPrint()
        {
         // Reads print settings back from the DAL; AddPrint is the matching write on the same DAL.
         return  dal.GetPrint();

        }
    }
}
