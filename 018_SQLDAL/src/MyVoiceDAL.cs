using System;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 语音设置：按卡语音（MyVoice）、控制机语音卡号（MyVoiceCardNO/MyVoiceCardNOSET）、节日语音（MyHolidays）、问候语（MyVoiceGreeting）
    /// </summary>
    public class MyVoiceDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// Null values are sent as DBNull.Value. A SqlParameter whose Value is null is not sent at
        /// all, and the command fails with a missing-parameter error.
        /// </summary>
        private static SqlParameter P(string n, object v) { return new SqlParameter(n, v ?? DBNull.Value); }

        public void Add(MyVoiceModel model) { EntitySql.Insert(dbsql, "MyVoice", model, "Number"); }
        public bool Delete(int Number) { return dbsql.ExecuteSql("delete from MyVoice where Number=@n", P("@n", Number)) > 0; }
        public DataSet GetList() { return dbsql.GetDataSet("select * from MyVoice order by Number"); }
        /// <summary>
        /// Cards with CardState 5 are excluded.
        /// </summary>
        public DataTable GetFaXingTable() { return dbsql.GetTable("select CardNO,UserNO,CPH,CarCardType from MYFAXINGSSUE where CardState<>5"); }
        public DataSet GetChannelSet() { return dbsql.GetDataSet("select * from MYGANGWEIKOUSET order by CtrlNumber"); }
        public void AddCardNO(string CardNO, int JiHao) { dbsql.ExecuteSql("insert into MyVoiceCardNO(VoiceCardNO,CtrlNumber) values (@c,@j)", P("@c", CardNO), P("@j", JiHao)); }

        /// <summary>设置控制机的语音内容（替换原有）</summary>
        public void AddVoiceCardNOSET(string strVoice, int JiHao)
        {
            // Delete and insert are separate statements. If the insert fails, the controller is
            // left with no voice row.
            dbsql.ExecuteSql("delete from MyVoiceCardNOSET where CtrlNumber=@j", P("@j", JiHao));
            dbsql.ExecuteSql("insert into MyVoiceCardNOSET(CtrlNumber,Voice) values (@j,@v)", P("@j", JiHao), P("@v", strVoice));
        }

        public bool DeleteCardNO(string Number, int JiHao) { return dbsql.ExecuteSql("delete from MyVoiceCardNO where VoiceCardNO=@c and CtrlNumber=@j", P("@c", Number), P("@j", JiHao)) > 0; }
        public DataSet GetCardNOList() { return dbsql.GetDataSet("select * from MyVoiceCardNO order by CtrlNumber"); }
        public DataTable SelectVioceHolidays() { return dbsql.GetTable("select * from MyHolidays order by HolidaysTime"); }
        /// <summary>
        /// Only the date part is compared, so a stored HolidaysTime with a time of day other than
        /// midnight never matches.
        /// </summary>
        public bool VioceExists(DateTime HolidaysTime) { return dbsql.GetTableParms("select 1 from MyHolidays where HolidaysTime=@t", new[] { P("@t", HolidaysTime.Date) }).Rows.Count > 0; }
        public void VioceAdd(MyHolidaysModel model) { EntitySql.Insert(dbsql, "MyHolidays", model); }
        /// <summary>
        /// Uses the same midnight match as VioceExists.
        /// </summary>
        public bool VioceDelete(DateTime HolidaysTime) { return dbsql.ExecuteSql("delete from MyHolidays where HolidaysTime=@t", P("@t", HolidaysTime.Date)) > 0; }

        /// <summary>开通或关闭控制机的问候语</summary>
        public void VioceGAdd(int JiHao, bool bDredge)
        {
            // Updates first and inserts only when no row had this controller, so repeated calls do
            // not add rows.
            if (dbsql.ExecuteSql("update MyVoiceGreeting set Dredge=@b where CtrlNumber=@j", P("@b", bDredge), P("@j", JiHao)) == 0)
                dbsql.ExecuteSql("insert into MyVoiceGreeting(CtrlNumber,Dredge) values (@j,@b)", P("@j", JiHao), P("@b", bDredge));
        }

        public void VioceSetGAdd(int JiHao, string strVoice, DateTime dtStart, DateTime dtEnd)
        {
            // Creates or enables the greeting row first; without it the update below changes
            // nothing for a new controller.
            VioceGAdd(JiHao, true);
            dbsql.ExecuteSql("update MyVoiceGreeting set Voice=@v,StartTime=@s,EndTime=@e where CtrlNumber=@j", P("@v", strVoice), P("@s", dtStart), P("@e", dtEnd), P("@j", JiHao));
        }

        public DataTable SelectVioceGreeting() { return dbsql.GetTable("select * from MyVoiceGreeting order by CtrlNumber"); }
    }
}
