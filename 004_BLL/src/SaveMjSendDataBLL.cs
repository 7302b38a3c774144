namespace BLL
{
    public class SaveMjSendDataBLL
    {
        /// <summary>
        /// One DAL instance is created for each object and is used by both methods.
        /// </summary>
        SQLDAL.SaveMjSendDataDAL dal = new SQLDAL.SaveMjSendDataDAL();
        /// <summary>
        /// 新增数据（进明捷数据）
        /// </summary>
        /// <param name="DecNum">设备号</param>
        /// <param name="byData">数据</param>
        public void InserSendDatas(int DecNum, byte[] byData)
        {
            dal.InserSendDatas(DecNum, byData);
        }
        /// <summary>
        /// 获取新增的数据（进明捷数据）
        /// </summary>
        /// <param name="DevcNum">设备号</param>
        public System.Data.DataTable DataSends(int DevcNum)
        {
            return dal.DataSends(DevcNum);
        }
    }
}
