using System;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 系统参数设置管理：入场记录、收费标准、岗亭通道（MYGANGWEIKOUSET）
    /// </summary>
    public partial class ParkingSetDAL
    {
        /// <summary>
        /// A SqlParameter whose Value is null counts as not supplied and the command fails, so null
        /// is turned into DBNull.Value, which stores SQL NULL.
        /// </summary>
        private static SqlParameter Pm(string n, object v) { return new SqlParameter(n, v ?? DBNull.Value); }

        /// <summary>
        /// This order must match the @ placeholder list in InsertCome one to one. A new column
        /// needs an entry here, a placeholder there, and a Pm in the array.
        /// </summary>
        private const string ComeCols = "CardNO,CPH,CardType,InTime,InGateName,InOperatorCard,InOperator,InPic,InUser,Balance,BigSmall,CarparkNO,FreeReason";

        private int InsertCome(string table, AdmissionModel model, string extraCols, params SqlParameter[] extra)
        {
            string sql = "insert into " + table + "(" + ComeCols + extraCols + ") values (@CardNO,@CPH,@CardType,@InTime,@InGateName,@InOperatorCard,@InOperator,@InPic,@InUser,@Balance,@BigSmall,@CarparkNO,@FreeReason"
                + extraCols.Replace(",", ",@") + ")";
            SqlParameter[] ps = {
                Pm("@CardNO", model.CardNO), Pm("@CPH", model.CPH), Pm("@CardType", model.CardType), Pm("@InTime", model.InTime),
                Pm("@InGateName", model.InGateName), Pm("@InOperatorCard", model.InOperatorCard), Pm("@InOperator", model.InOperator),
                Pm("@InPic", model.InPic), Pm("@InUser", model.InUser), Pm("@Balance", model.Balance), Pm("@BigSmall", model.BigSmall),
                Pm("@CarparkNO", PubVal.iParkingNo), Pm("@FreeReason", model.FreeReason) };
            return dbsql.ExecuteSql(sql, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(ps, extra)));
        }

        /// <summary>入口：写入场内记录（同卡同车牌的旧场内记录先删除），OnLine：0线上1线下。
        /// OutTime 也记入场时间：中央收费把 InTime 改为交费时间后，出口从 OutTime 读回真实入场时间</summary>
        public int AddAdmission(AdmissionModel model, int OnLine)
        {
            // Deleting first keeps at most one in-park row per CardNO, CPH and BigSmall. The
            // delete and the insert are separate calls, not one transaction.
            dbsql.ExecuteSql("delete from MYCARCOMERECORD where CardNO=@CardNO and CPH=@CPH and BigSmall=@BigSmall",
                Pm("@CardNO", model.CardNO), Pm("@CPH", model.CPH), Pm("@BigSmall", model.BigSmall));
            return InsertCome("MYCARCOMERECORD", model, ",OnLine,OutTime", Pm("@OnLine", OnLine), Pm("@OutTime", model.InTime));
        }

        /// <summary>入口（带入场记录ID）：与 AddAdmission 相同</summary>
        public int AddAdmission_New(AdmissionModel model, int OnLine)
        {
            return AddAdmission(model, OnLine);
        }

        /// <summary>入口不记录到场内记录：只记入入场历史</summary>
        public int AddSAdmission(AdmissionModel model)
        {
            // Only the history table is written. No row is deleted first, so repeated calls add
            // repeated rows, and OnLine and OutTime are not set.
            return InsertCome("MYCARCOMEHISTORY", model, "");
        }

        /// <summary>增加收费标准</summary>
        public int AddStant(SFStand model)
        {
            return dbsql.ExecuteSql("insert into MYCHECHANGNORMALSHOUFEI(CardType,FreeMinute,TopSF,Hours,JE) values (@CardType,@FreeMinute,@TopSF,@Hours,@JE)",
                Pm("@CardType", model.CardType), Pm("@FreeMinute", model.FreeMinute), Pm("@TopSF", model.TopSF), Pm("@Hours", model.Hours), Pm("@JE", model.JE));
        }

        /// <summary>
        /// where must be empty or begin with a space, because it is appended directly. Rows always
        /// come back ordered by CtrlNumber.
        /// </summary>
        private DataSet Channels(string where, params SqlParameter[] ps)
        {
            return dbsql.Query("select * from MYGANGWEIKOUSET" + where + " order by CtrlNumber", ps);
        }

        public DataSet GetChannelSet() { return Channels(""); }
        public DataSet GetChannelSet(string sPCName) { return Channels(" where PCName=@PCName", Pm("@PCName", sPCName)); }
        /// <summary>本机某方向（K：0入口 1出口）的通道</summary>
        public DataSet GetChannelSet(string sPCName, int K) { return Channels(" where PCName=@PCName and InOut=@K", Pm("@PCName", sPCName), Pm("@K", K)); }
        public DataSet GetAllChannelSet(int K) { return Channels(" where InOut=@K", Pm("@K", K)); }
        public DataSet GetChannelSetByMonitoringCenter() { return Channels(""); }
        public DataSet GetChannelSetByAndroidIP(string sPCName, string AndroidIP) { return Channels(" where PCName=@PCName and AndroidIP=@ip", Pm("@PCName", sPCName), Pm("@ip", AndroidIP)); }
        /// <summary>本机的通道赋给系统变量（Model.PubVal.Channels，按控制机号），返回本机是否有通道</summary>
        public bool GetChannelToVar(string sPCName)
        {
            var list = new System.Collections.Generic.List<ChannelModel>();
            foreach (DataRow r in GetChannelSet(sPCName).Tables[0].Rows)
                list.Add(new ChannelModel
                {
                    iCtrlID = Convert.ToInt32(r["CtrlNumber"]), iXieYi = r["XieYi"] is DBNull ? 1 : Convert.ToInt32(r["XieYi"]), iInOut = Convert.ToInt32(r["InOut"]),
                    iBigSmall = r["BigSmall"] is DBNull ? 0 : Convert.ToInt32(r["BigSmall"]), iOpenID = r["OpenID"] is DBNull ? 0 : Convert.ToInt32(r["OpenID"]),
                    iOpenType = r["OpenType"] is DBNull ? 0 : Convert.ToInt32(r["OpenType"]), sIP = r["IP"].ToString(), sInOutName = r["InOutName"].ToString(),
                    sSubJH = r["SubJH"].ToString(), AndroidIP = r["AndroidIP"].ToString(), DianZiJiaoFeiIP = r["DianZiJiaoFeiIP"].ToString(),
                    RobotIP = r["RobotIP"].ToString(), ThreePartyServerIP = r["ThreePartyServerIP"].ToString(), FixedQrCode = r["FixedQrCode"].ToString(),
                    sCarVideo = r["CarChannel"].ToString(), sPersonVideo = r["PersonVideo"].ToString()
                });
            // The whole array is replaced even when empty. With no rows it becomes empty and the
            // method returns false.
            Model.PubVal.Channels = list.ToArray();
            return list.Count > 0;
        }

        /// <summary>保存岗亭对应的通道（替换本机原有通道；表列名即字段名）</summary>
        public bool SaveChannelSet(DataTable dt, string sPCName)
        {
            // SortedList keeps statements ordered by key and throws on a duplicate key. That is
            // why each insert key is padded with ++i trailing spaces. The first row gets one space
            // and the second row two, so the longer key sorts later and the rows keep their
            // DataTable order.
            var sl = new System.Collections.SortedList();
            sl.Add("delete from MYGANGWEIKOUSET where PCName=@PCName", new[] { Pm("@PCName", sPCName) });
            int i = 0;
            foreach (DataRow r in dt.Rows)
            {
                var cols = new System.Collections.Generic.List<string>();
                var ps = new System.Collections.Generic.List<SqlParameter> { Pm("@PCName", sPCName) };
                // ID and PCName are left out of the copied columns. PCName always comes from
                // sPCName, whatever the table holds. Every other column name goes verbatim into
                // the SQL and the parameter names, so it must be a MYGANGWEIKOUSET column.
                foreach (DataColumn c in dt.Columns)
                    if (!c.ColumnName.Equals("ID", StringComparison.OrdinalIgnoreCase) && !c.ColumnName.Equals("PCName", StringComparison.OrdinalIgnoreCase))
                    {
                        cols.Add(c.ColumnName);
                        ps.Add(Pm("@" + c.ColumnName, r[c]));
                    }
                // 键以 "insert" 开头、按序号区分，排在 "delete" 之后
                sl.Add("insert into MYGANGWEIKOUSET(PCName," + string.Join(",", cols) + ") values (@PCName,@" + string.Join(",@", cols) + ")" + new string(' ', ++i), ps.ToArray());
            }
            // With no rows in dt, only the delete runs and this PC's channels are cleared.
            return dbsql.ExecuteSqlTran(sl);
        }

        /// <summary>常量表（MYCONSTANT）中某类的项</summary>
        public DataSet GetConstant(string sType) { return dbsql.Query("select * from MYCONSTANT where ConstType=@t order by ConstValue", Pm("@t", sType)); }
        public DataTable GetParkSysSet(string sPCName) { return GetSystemSet_(sPCName); }
        private DataTable GetSystemSet_(string sPCName) { return dbsql.GetTableParms("select * from MYCHECHANGXITONGSET where PCName=@PCName", new[] { Pm("@PCName", sPCName) }); }

        /// <summary>工作站编号是否已被其它电脑使用（返回使用数）</summary>
        public int IsStation(string sPCName, int strStationNO)
        {
            // The current PC is excluded, so re-saving its own StationNO gives 0. Any value above
            // 0 means another PC holds it.
            return Convert.ToInt32(dbsql.GetSingle("select count(*) from MYCHECHANGXITONGSET where StationNO=@s and PCName<>@PCName", Pm("@s", strStationNO), Pm("@PCName", sPCName)));
        }

        /// <summary>控制机号是否已被其它电脑使用（返回使用数）</summary>
        public int IsCtrlNumber(string sPCName, int iCtrlNumber)
        {
            // The current PC is excluded in the same way. Above 0 means another PC uses this
            // control number.
            return Convert.ToInt32(dbsql.GetSingle("select count(*) from MYGANGWEIKOUSET where CtrlNumber=@c and PCName<>@PCName", Pm("@c", iCtrlNumber), Pm("@PCName", sPCName)));
        }

        /// <summary>
        /// This deletes the number for every PC, not just one.
        /// </summary>
        public int DeleteCtrlNumber(int JiHao) { return dbsql.ExecuteSql("delete from MYGANGWEIKOUSET where CtrlNumber=@c", Pm("@c", JiHao)); }
    }
}
