using System;
using System.Data.SqlClient;
using SQLDAL.db;

namespace SQLDAL
{
    /// <summary>
    /// 门禁发行（MYFAXINGSSUE 中门禁部分）
    /// </summary>
    public class MJFXssueDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>返回卡的门禁有效机号</summary>
        public string ReturnMJjihao(string id)
        {
            // A card with no row or a NULL column yields an empty string, since Convert.ToString
            // gives "" for null and DBNull.
            return Convert.ToString(dbsql.GetSingle("select MJValidMachine from MYFAXINGSSUE where CardNO=@c", new SqlParameter("@c", id)));
        }

        /// <summary>门禁退卡</summary>
        public void UpdateExiCard(string CardNo)
        {
            // Sets the second character of SubSystem to '0' and keeps the first and characters 3
            // to 12; '1111' becomes '1011'. The withdraw date is the server clock.
            dbsql.ExecuteSql("update MYFAXINGSSUE set SubSystem=left(SubSystem,1)+'0'+substring(SubSystem,3,10),MJWithdrawCardDate=GETDATE() where CardNO=@c", new SqlParameter("@c", CardNo));
        }

        /// <summary>保存卡的后备卡号</summary>
        public int InsertBackCardNumber(string BackCardnumber, string CardNo)
        {
            return dbsql.ExecuteSql("update MYFAXINGSSUE set CardIDNO=@b where CardNO=@c", new SqlParameter("@b", BackCardnumber), new SqlParameter("@c", CardNo));
        }

        /// <summary>门禁下载状态</summary>
        public int DownLoadState(string CardNo, int state)
        {
            // Returns the rows changed; 0 means no such card.
            return dbsql.ExecuteSql("update MYFAXINGSSUE set MJDownLoad=@s where CardNO=@c", new SqlParameter("@s", state), new SqlParameter("@c", CardNo));
        }
    }
}
