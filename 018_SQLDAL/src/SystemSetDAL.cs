using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 系统设置：工作站设置（MYCHECHANGXITONGSET）、系统信息（MYSYSTEMINFO 单行）、数据库备份设置（MYSYSTEMBAKSET）
    /// </summary>
    public class SystemSetDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// Null is sent as DBNull so a missing value is written as SQL NULL.
        /// </summary>
        private static SqlParameter P(string n, object v) { return new SqlParameter(n, v ?? DBNull.Value); }
        /// <summary>
        /// GetSingle gives null for no row or a NULL value, and Convert.ToInt32 turns null into 0,
        /// so an empty result counts as zero.
        /// </summary>
        private int N(string sql, params SqlParameter[] ps) { return Convert.ToInt32(dbsql.GetSingle(sql, ps)); }
        /// <summary>
        /// Reads only the first row, since MYSYSTEMINFO is kept as a single row. Returns null when
        /// the table is empty or the column is NULL. col must be a column name.
        /// </summary>
        private object Info(string col) { return dbsql.GetSingle("select top 1 " + col + " from MYSYSTEMINFO"); }

        /// <summary>写系统信息的一列（没有行则先建行）</summary>
        private int SetInfo(string col, object value)
        {
            // An update on an empty table changes nothing, so a row is created first. AutoTrigger
            // starts at 0 and the other columns are left to the table's defaults.
            if (N("select count(*) from MYSYSTEMINFO") == 0) dbsql.ExecuteSql("insert into MYSYSTEMINFO(AutoTrigger) values (0)");
            // There is no where clause, so every row is updated, which under the single-row rule
            // is the one row.
            return dbsql.ExecuteSql("update MYSYSTEMINFO set " + col + "=@v", P("@v", value));
        }

        public void updateCouldCheChang() { SetInfo("AutoTrigger", 1); }
        public void updateCouldCheChangfalse() { SetInfo("AutoTrigger", 0); }
        public DataTable GateGANGWEIKOUSET() { return dbsql.GetTable("select * from MYGANGWEIKOUSET order by CtrlNumber"); }

        /// <summary>断开本数据库的其它连接</summary>
        public void killspid(string bakpath) { dbsql.RunProc("killspid", P("@dbname", PubVal.sPubDatabase)); }

        /// <summary>差异备份到 bakpath，成功返回 "0"，否则返回错误信息</summary>
        public string BakDataDiffPc(string bakpath)
        {
            try
            {
                // The name is bracketed and any ']' is doubled so it stays one identifier. The
                // path goes in as a parameter. A differential backup needs an earlier full backup
                // of the database, or the server raises an error, which is returned as the
                // message.
                dbsql.ExecuteSql("backup database [" + PubVal.sPubDatabase.Replace("]", "]]") + "] to disk=@p with differential", P("@p", bakpath));
                return "0";
            }
            catch (Exception ex) { return ex.Message; }
        }

        public int Exists(string sPCName) { return N("select count(*) from MYCHECHANGXITONGSET where PCName=@PCName", P("@PCName", sPCName)); }
        public DataSet GetSystemSet(string sPCName) { return dbsql.Query("select * from MYCHECHANGXITONGSET where PCName=@PCName", P("@PCName", sPCName)); }

        public int Add(string sPCName)
        {
            // Only PCName, station and car park numbers are set here. The other columns keep their
            // defaults until Update.
            return dbsql.ExecuteSql("insert into MYCHECHANGXITONGSET(PCName,StationNO,CarparkNO) values (@PCName,@s,@c)", P("@PCName", sPCName), P("@s", PubVal.iWorkstationNo), P("@c", PubVal.iParkingNo));
        }

        public int Update(string sPCName)
        {
            // Values come from PubVal, not from arguments, and only sPCName picks the row.
            // SystemModel is stored as the bool's text ("True"/"False"). Returns 0 when the PC has
            // no row.
            return dbsql.ExecuteSql("update MYCHECHANGXITONGSET set StationNO=@s,CarparkNO=@c,SystemModel=@m,TXXieYi=@x,AppEnable=@a where PCName=@PCName", P("@PCName", sPCName), P("@s", PubVal.iWorkstationNo), P("@c", PubVal.iParkingNo),
                P("@m", PubVal.bIsKZB.ToString()), P("@x", PubVal.strKZJ), P("@a", PubVal.bAppEnable));
        }

        public bool ChangeSystemBakSet(bool IsEnld, string LoadRoute, string BakTime, int iDeleteBakTime)
        {
            // The table holds one settings row, so it is cleared and then the new row is inserted.
            // The two statements run separately, so if the insert fails the table is left empty.
            dbsql.ExecuteSql("delete from MYSYSTEMBAKSET");
            return dbsql.ExecuteSql("insert into MYSYSTEMBAKSET(IsEnld,LoadRoute,BakTime,iDeleteBakTime) values (@e,@r,@t,@d)", P("@e", IsEnld), P("@r", LoadRoute), P("@t", BakTime), P("@d", iDeleteBakTime)) > 0;
        }

        public DataTable GetSystemBakSet() { return dbsql.GetTable("select * from MYSYSTEMBAKSET"); }

        /// <summary>启用或暂停数据库备份作业：SQL Server 代理按 IsEnld 每天 BakTime 把数据库备份到 LoadRoute，并删除超过 iDeleteBakTime 天的备份</summary>
        public int StartOrStopJobBak(bool enabled) { return dbsql.ExecuteSql("update MYSYSTEMBAKSET set IsEnld=@e", P("@e", enabled)); }

        /// <summary>删除 BakRoute 下超过 days 天的 .bak 文件，返回删除个数</summary>
        public int DelBakFile(int days, string BakRoute)
        {
            // A missing folder deletes nothing and returns 0.
            if (!Directory.Exists(BakRoute)) return 0;
            // The cutoff is now minus days, by last write time. For example, days = 7 removes
            // files last written more than 7×24 hours ago, and days = 0 removes every .bak written
            // before now.
            var old = new DirectoryInfo(BakRoute).GetFiles("*.bak").Where(f => f.LastWriteTime < DateTime.Now.AddDays(-days)).ToList();
            // The list is built first so Count is the number of files picked. If a Delete throws,
            // the rest are skipped and nothing is returned.
            old.ForEach(f => f.Delete());
            return old.Count;
        }

        public int Delete(string sPCName) { return dbsql.ExecuteSql("delete from MYCHECHANGXITONGSET where PCName=@PCName", P("@PCName", sPCName)); }
        public int ExistsAutoCPHSet(string sPCName) { return N("select count(*) from MyAutoCPHSet where PCName=@PCName", P("@PCName", sPCName)); }
        public DataTable GetServerSysTime() { return dbsql.GetTable("select GETDATE() as SysTime"); }
        public string GetDBVersion() { return Convert.ToString(Info("DBVersion")); }
        public string GetSqlKey() { return Convert.ToString(Info("SqlKey")); }
        public int AddSqlKey(string strKey) { return SetInfo("SqlKey", strKey); }
        /// <summary>
        /// No row or a NULL value reads as not authorized.
        /// </summary>
        public bool GetAuthorization() { object o = Info("IsAuthorization"); return o != null && Convert.ToBoolean(o); }
        public int AddAuthorization(bool bAuthorization) { return SetInfo("IsAuthorization", bAuthorization); }
        public string GetSoftType() { return Convert.ToString(Info("SoftType")); }
        /// <summary>
        /// No row or a NULL value gives control mode 0.
        /// </summary>
        public int GetControlMode() { object o = Info("ControlMode"); return o == null ? 0 : Convert.ToInt32(o); }
    }
}
