using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SQLDAL.db;
using Model;

namespace SQLDAL
{
    /// <summary>
    /// 门禁控制器设置：控制器（M_Devc）、门（M_DoorData）、门状态（M_DoorStateRec）、刷卡记录（M_Record）、报警（M_OutTimeBaoJingRec）
    /// </summary>
    public class DevcNumberSetDAL
    {
        private SQLHelper dbsql = new SQLHelper();

        /// <summary>
        /// A SqlParameter whose Value is null is not sent at all; DBNull makes it SQL NULL instead.
        /// </summary>
        private static SqlParameter P(string n, object v) { return new SqlParameter(n, v ?? DBNull.Value); }
        private DataTable T(string sql, params SqlParameter[] ps) { return dbsql.GetTableParms(sql, ps); }
        private string S(string sql, params SqlParameter[] ps) { return Convert.ToString(dbsql.GetSingle(sql, ps)); }
        /// <summary>
        /// Convert.ToInt32 of null gives 0, so an empty result counts as zero.
        /// </summary>
        private int N(string sql, params SqlParameter[] ps) { return Convert.ToInt32(dbsql.GetSingle(sql, ps)); }

        /// <summary>该IP控制器的门名称（逗号分隔）</summary>
        public string DoorNames(string Ipdares)
        {
            // A controller with no doors gives "".
            return string.Join(",", T("select d.DoorName from M_DoorData d,M_Devc c where d.MachNo=c.DevcNumber and c.IPAddress=@ip order by d.DoorNumber", P("@ip", Ipdares)).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        public int Exists(DevceNumber devc) { return N("select count(*) from M_Devc where DevcNumber=@n", P("@n", devc.DevcNumber)); }
        public int existsip(string Ipadress) { return N("select count(*) from M_Devc where IPAddress=@ip", P("@ip", Ipadress)); }
        public DataTable SelectKzjtb() { return dbsql.GetTable("select * from M_Devc order by DevcNumber"); }
        /// <summary>
        /// The second character of SubSystem flags the access subsystem; InsertMJFaCardRec sets it.
        /// Rows with CardState 5 are left out.
        /// </summary>
        public DataTable SeleCardFaxingtb() { return dbsql.GetTable("select * from MYFAXINGSSUE where substring(SubSystem,2,1)='1' and CardState<>5"); }
        public DataTable GetDevdescTb() { return dbsql.GetTable("select distinct DevcDesc from M_Devc"); }
        public DataSet GetDataSetDevc() { return dbsql.GetDataSet("select * from M_Devc order by DevcNumber"); }

        /// <summary>修改控制器（没有则添加）</summary>
        public int Update(string oldDevcNumber, DevceNumber newdevc)
        {
            // The row is matched on the old number, so DevcNumber itself may change here.
            int i = dbsql.ExecuteSql("update M_Devc set DevcNumber=@n,DevcName=@name,IPAddress=@ip,DevcDesc=@d,DoorCount=@c where DevcNumber=@o",
                P("@n", newdevc.DevcNumber), P("@name", newdevc.DevcName), P("@ip", newdevc.IPAddress), P("@d", newdevc.DevcDesc), P("@c", newdevc.DoorCount), P("@o", oldDevcNumber));
            // When no row was updated, newdevc is inserted and the insert result is returned.
            return i > 0 ? i : EntitySql.Insert(dbsql, "M_Devc", newdevc);
        }

        public int Delete(string devcnumber)
        {
            // devcnumber must be numeric, or Convert.ToInt32 throws before anything is deleted.
            // Doors go before their controller.
            dbsql.ExecuteSql("delete from M_DoorData where MachNo=@n", P("@n", Convert.ToInt32(devcnumber)));
            return dbsql.ExecuteSql("delete from M_Devc where DevcNumber=@n", P("@n", devcnumber));
        }

        public DataTable DtRecOpenCloseStuat(int devcNo) { return T("select * from M_DoorStateRec where DevcNo=@n order by RecTime desc", P("@n", devcNo)); }
        /// <summary>
        /// RecTime comes from the database clock, not this machine.
        /// </summary>
        public bool InserRecOpenCloseDoorStuat(int devno, string stuat) { return dbsql.ExecuteSql("insert into M_DoorStateRec(DevcNo,State,RecTime) values (@n,@s,GETDATE())", P("@n", devno), P("@s", stuat)) > 0; }
        public string GetDoorTypeID(string DoorTyName) { return S("select DoorID from M_DoorTypeName where DoorTypeC=@n or DoorTypeE=@n", P("@n", DoorTyName)); }
        public DataSet GetDataSetDoorNumber(int machno) { return dbsql.Query("select * from M_DoorData where MachNo=@m order by DoorNumber", P("@m", machno)); }
        public string GetTableDoorName(int machno, int doorno) { return S("select DoorName from M_DoorData where MachNo=@m and DoorNumber=@d", P("@m", machno), P("@d", doorno)); }
        public DataTable MacJihaoCheChang() { return dbsql.GetTable("select CtrlNumber from MYGANGWEIKOUSET order by CtrlNumber"); }
        public DataTable dtJmhdb(int jihao) { return T("select * from M_DoorData where MachNo=@m order by DoorNumber", P("@m", jihao)); }
        public DataTable dtJmhdbUDownLoad() { return dbsql.GetTable("select CardNO,MJValidMachine from MYFAXINGSSUE where substring(SubSystem,2,1)='1' and MJDownLoad=0"); }

        public int InserRecords(string cardno, DateTime cardtime, string dorrno, string Openver, string passwtype, string jihao)
        {
            // jihao and dorrno must parse as int, or this throws before inserting.
            return dbsql.ExecuteSql("insert into M_Record(CardNO,CardTime,MachNo,DoorNo,OpenType,PassType) values (@c,@t,@m,@d,@o,@p)",
                P("@c", cardno), P("@t", cardtime), P("@m", Convert.ToInt32(jihao)), P("@d", Convert.ToInt32(dorrno)), P("@o", Openver), P("@p", passwtype));
        }

        public DataTable tbJgCardMjufiles() { return dbsql.GetTable("select CardNO,UserNO,MJCardType,MJValidMachine,MJEndDate from MYFAXINGSSUE where substring(SubSystem,2,1)='1' and CardState<>5"); }

        public int inerRecrdbj(string jihao, string baojinXJ, DateTime cardtime, string dorrno)
        {
            return dbsql.ExecuteSql("insert into M_OutTimeBaoJingRec(DevcNum,Baojin,RecTime,DoorNo) values (@m,@b,@t,@d)", P("@m", Convert.ToInt32(jihao)), P("@b", baojinXJ), P("@t", cardtime), P("@d", Convert.ToInt32(dorrno)));
        }

        public DataTable GetFxtb(string carno) { return T("select * from MYFAXINGSSUE where CardNO=@c", P("@c", carno)); }
        public int UpdateMJValidMachine(string CarNo, string MJValidMachine) { return dbsql.ExecuteSql("update MYFAXINGSSUE set MJValidMachine=@v where CardNO=@c", P("@v", MJValidMachine), P("@c", CarNo)); }

        /// <summary>门禁发行：写入卡的门禁资料并开通门禁子系统</summary>
        public int InsertMJFaCardRec(string CardNO, string UserNO, string MJCardType, string Tempnumber, string MJEndDate, string TimeTeam, string HolidayLimited, string MJIssueUserCard, string MjPassword, string HolidLim2)
        {
            // SubSystem keeps character 1 and characters 3 to 12 and sets character 2 to '1', so
            // "0000" becomes "0100". Tempnumber and MJEndDate are converted first, and bad values
            // throw with no update. The row must match both CardNO and UserNO.
            return dbsql.ExecuteSql("update MYFAXINGSSUE set MJCardType=@t,Tempnumber=@n,MJEndDate=@e,TimeTeam=@g,HolidayLimited=@h,MJIssueUserCard=@o,MjPassword=@p,MjEnabSysHoliday=@h2,MJIssueDate=GETDATE(),SubSystem=left(SubSystem,1)+'1'+substring(SubSystem,3,10) where CardNO=@c and UserNO=@u",
                P("@t", MJCardType), P("@n", Convert.ToInt32(Tempnumber)), P("@e", Convert.ToDateTime(MJEndDate)), P("@g", TimeTeam), P("@h", HolidayLimited), P("@o", MJIssueUserCard), P("@p", MjPassword), P("@h2", HolidLim2), P("@c", CardNO), P("@u", UserNO));
        }

        public string CardTypeMJ(string mjcardtype) { return S("select carCname from M_CardType where carid=@id", P("@id", mjcardtype)); }
        public string GetDoorTypeNames(string DoorTyNameID) { return S("select DoorTypeC from M_DoorTypeName where DoorID=@id", P("@id", DoorTyNameID)); }
        public DataTable GetTablePlaceDevcNumber() { return dbsql.GetTable("select DevcNumber,DevcName,DevcDesc from M_Devc order by DevcNumber"); }
        public DataTable GetTableDoorName() { return dbsql.GetTable("select * from M_DoorData order by MachNo,DoorNumber"); }
        /// <summary>
        /// The number is compared as text.
        /// </summary>
        public string GetIpAdress(int jihao) { return S("select IPAddress from M_Devc where DevcNumber=@n", P("@n", jihao.ToString())); }
    }
}
