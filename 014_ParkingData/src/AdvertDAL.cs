/*
 * Reads and writes advert rows in zh_Advert, keyed by controller number, and reads the controller
 * and channel tables that go with them. Each method sends one SQL text command through DbHelper.
 * InsertAdvert takes a comma-joined controller list, such as the one GetAllCtrlNo builds, replaces
 * any existing row for each controller and writes the same content to every one. UpdateAdvert and
 * UpdateStauts then change a controller's media paths or mark its advert as loaded and inactive.
 */
using ParkingSqlHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ParkingData
{
    public class AdvertDAL
    {
        public DataTable GetAdvertDatas()
        {
            // Returns every advert row with all columns, with no filter and no parameters.
            string sqlCommand = @"SELECT * from zh_Advert";           
            return DbHelper.GetTable(sqlCommand, null);
        }
        /// <summary>
        /// 获取对应控制器下面的通道
        /// </summary>
        /// <param name="iCtrlNo">控制器号</param>
        public DataTable GetChannels(int iCtrlNo)
        {
            // The controller number goes into the text as a quoted literal, so 7 becomes
            // CtrlNumber='7'.
            string sqlCommand = string.Format(@"SELECT * FROM MYGANGWEIKOUSET WHERE CtrlNumber='{0}'", iCtrlNo);
            return DbHelper.GetTable(sqlCommand, null);
        }

        /// <summary>
        /// 更新广告数据
        /// </summary>
        public int UpdateAdvert(string strImagePath, string strVideoPath,string strAudioPath, bool isLoaded, int iCtrlNo)
        {
            // isLoaded is formatted as 'True' or 'False', which SQL Server converts when the
            // column is bit; only the three paths are bound as parameters.
            string sqlCommand = string.Format(@"UPDATE zh_Advert SET imagePath=@imagePath,videoPath=@videoPath,audioPath=@audioPath,isLoaded='{0}' WHERE CtrlNo='{1}'", isLoaded, iCtrlNo);
            // A null path is stored as an empty string, not as NULL.
            SqlParameter[] parameters = {
                new SqlParameter("@imagePath", (object)strImagePath ?? string.Empty),
                new SqlParameter("@videoPath", (object)strVideoPath ?? string.Empty),
                new SqlParameter("@audioPath", (object)strAudioPath ?? string.Empty)
            };
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, parameters);
        }
        /// <summary>
        /// 插入
        /// </summary>
        public int InsertAdvert(string CtrlNo, bool advertStatus, int advertType, string stringContent, string audioUrl, string imageUrl, string videoUrl, string startTime, string endTime,bool isLoaded)
        {
            StringBuilder strSql = new StringBuilder();
            // "3,a,5" yields statements for controllers 3 and 5 only, because "a" fails TryParse;
            // the empty first item of a GetAllCtrlNo string such as ",1,2" is skipped the same
            // way.
            string[] strCtrls = CtrlNo.Split(',');
            foreach (var item in strCtrls)
            {
                int iNo = 0;
                if (int.TryParse(item, out iNo))
                {
                    // Deleting before inserting means sending an advert again for a controller
                    // replaces its row instead of adding a second one.
                    strSql.Append(string.Format(@"DELETE FROM zh_Advert WHERE CtrlNo='{0}';", iNo)).AppendLine();                   
                    strSql.Append(string.Format(@"INSERT INTO zh_Advert (CtrlNo,advertStatus,advertType,stringContent,audioUrl,imageUrl,videoUrl,startTime,endTime,isLoaded) VALUES('{0}','{1}','{2}',@stringContent,@audioUrl,@imageUrl,@videoUrl,@startTime,@endTime,'{3}');", iNo, advertStatus, advertType, isLoaded)).AppendLine();
                }
            }
            // Every statement in the batch shares these six parameters, so each controller gets
            // the same text, media URLs and time window.
            SqlParameter[] parameters = {
                new SqlParameter("@stringContent", (object)stringContent ?? string.Empty),
                new SqlParameter("@audioUrl", (object)audioUrl ?? string.Empty),
                new SqlParameter("@imageUrl", (object)imageUrl ?? string.Empty),
                new SqlParameter("@videoUrl", (object)videoUrl ?? string.Empty),
                new SqlParameter("@startTime", (object)startTime ?? string.Empty),
                new SqlParameter("@endTime", (object)endTime ?? string.Empty)
            };
            return DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// 获取所有的控制器号
        /// </summary>
        public string GetAllCtrlNo()
        {
            // FOR XML PATH('') joins all controller numbers into one string with a comma before
            // each, e.g. controllers 1 and 2 give ",1,2".
            string sqlCommand = "SELECT ',' +CONVERT(VARCHAR, CtrlNumber) FROM MYZBPARK FOR XML PATH('') ";

            return Convert.ToString(DbHelper.ExecuteScalar(CommandType.Text, sqlCommand));
        }

        /// <summary>
        /// 清除播放完成的广告
        /// </summary>
        public int UpdateStauts(int iCtrlNo)
        {
            // Sets advertStatus to 0 and isLoaded to 1 on every row for this controller.
            string sqlCommand = string.Format(@"UPDATE zh_Advert SET advertStatus=0,isLoaded=1 WHERE CtrlNo='{0}'", iCtrlNo);
            return DbHelper.ExecuteNonQuery(sqlCommand);
        }
    }
}
