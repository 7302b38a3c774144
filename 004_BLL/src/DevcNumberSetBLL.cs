/*
 * Business front for device and door records, passing calls to one DevcNumberSetDAL per instance.
 * It covers device import checks by model or IP, device listing, update and delete, door
 * open/close status, door names and type codes, access and alarm records, and door-access card
 * issue data. The door-name lookup is the only method with a rule of its own, rejecting door
 * numbers outside 0 to 35 before touching the DAL. Every other method returns the DAL's result
 * unchanged.
 */
using System;
using Model;
using System.Data;

using SQLDAL;

namespace BLL
{
    public class DevcNumberSetBLL
    {
        private SQLDAL.DevcNumberSetDAL DAL = new DevcNumberSetDAL();
        /// <summary>
        /// 获取出门按钮下拉列表
        /// </summary>
        /// <returns></returns>
        public string DoorNames(string Ipdares)
        {


            // The IP address text goes to the DAL unchanged, and the door names come back as one
            // string.
            return DAL.DoorNames(Ipdares);
        }
        /// <summary>
        /// 检测导入时存不存在
        /// </summary>
        /// <param name="devc"></param>
        /// <returns></returns>
        public int Exists(DevceNumber devc)
        {
            // Import check by whole device model; the int is the DAL's result, so its meaning is
            // set there.
            return DAL.Exists(devc);
        }
        /// <summary>
        /// 以IP地址判断是否存在存在
        /// </summary>
        /// <param name="Ipadress"></param>
        /// <returns></returns>
        public int existsip(string Ipadress)
        {
            // Same kind of existence check, keyed on the IP text alone.
            return DAL.existsip(Ipadress);
        }
        public DataTable SelectKzjtb()
        {
            return DAL.SelectKzjtb();
        }
        public DataTable SeleCardFaxingtb()
        {
            return DAL.SeleCardFaxingtb();
        }
        public DataTable GetDevdescTb()
        {
            return DAL.GetDevdescTb();
        }
        /// <summary>
        /// 获取所有控制器参数设置记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataSetDevc()
        {
            return DAL.GetDataSetDevc();
        }
        /// <summary>
        /// 修改所编辑的记录
        /// </summary>
        /// <param name="newdevc">需要修改的记录</param>
        /// <returns></returns>
        public int Update(string oldDevcNumber, DevceNumber newdevc)
        {
            // The record to change is named by oldDevcNumber, separately from the replacement
            // values in newdevc.
            return DAL.Update(oldDevcNumber, newdevc);
        }
        public int Delete(string devcnumber)
        {
            return DAL.Delete(devcnumber);
        }
        /// <summary>
        /// Reads one device's open/close status records; InserRecOpenCloseDoorStuat is the matching
        /// write on the same DAL.
        /// </summary>
        public DataTable DtRecOpenCloseStuat(int devcNo) 
        {
            return DAL.DtRecOpenCloseStuat(devcNo);
        }
        /// <summary>
        /// 门禁-设备开关门状态记录
        /// </summary>
        /// <returns></returns>
        public bool InserRecOpenCloseDoorStuat(int devno, string stuat)
        {
            return DAL.InserRecOpenCloseDoorStuat(devno, stuat);
        }
        /// <summary>
        /// 门禁-通过门名获取门名代码
        /// </summary>
        /// <param name="DoorTyName"></param>
        /// <returns></returns>
        public string GetDoorTypeID(string DoorTyName)
        {
            // Turns a door type name into its code; GetDoorTypeNames goes the other way.
            return DAL.GetDoorTypeID(DoorTyName);
        }
        /// <summary>
        /// 门禁-获取门号参数设置，门类型参数设置，声音参数设置教育表
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataSetDoorNumber(int machno)
        {
            return DAL.GetDataSetDoorNumber(machno);
        }
        public string GetTableDoorName(int machno, int doorno)
        {
            // Door numbers are valid only from 0 to 35, i.e. 36 doors. For example, doorno 36 or
            // -1 returns the fixed message "门号无效" instead of a name, while 35 reaches the DAL.
            // Both outcomes are strings, so callers cannot tell the message from a door name by
            // type alone.
            if (doorno > 35 || doorno < 0)
            {
                return "门号无效";
            }
            return DAL.GetTableDoorName(machno, doorno);
        }
        public DataTable MacJihaoCheChang()
        {
            return DAL.MacJihaoCheChang();
        }
        /// <summary>
        /// Per-controller table read by jihao; the download variant below takes no argument.
        /// </summary>
        public DataTable dtJmhdb(int jihao)
        {
            return DAL.dtJmhdb(jihao);
        }
        public DataTable dtJmhdbUDownLoad()
        {
            return DAL.dtJmhdbUDownLoad();
        }

        /// <summary>
        /// 插入记录至门禁记录表
        /// </summary>
        /// <param name="cardno"></param>
        /// <param name="cardtime"></param>
        /// <param name="dorrno"></param>
        /// <param name="Openver"></param>
        /// <param name="passwtype"></param>
        /// <param name="jihao"></param>
        /// <returns></returns>
        public int InserRecords(string cardno, DateTime cardtime, string dorrno, string Openver, string passwtype, string jihao)
        {
            // Every value except cardtime is passed as a string, so formatting door and controller
            // numbers is left to the caller.
            return DAL.InserRecords(cardno, cardtime, dorrno, Openver, passwtype, jihao);
        }
        /// <summary>
        /// 报警处理
        /// </summary>
        /// <returns></returns>
        public DataTable tbJgCardMjufiles()
        {
            return DAL.tbJgCardMjufiles();
        }
        public int inerRecrdbj(string jihao, string baojinXJ, DateTime cardtime, string dorrno)
        {
            // Writes an alarm record; unlike InserRecords, jihao comes first and baojinXJ second,
            // before the time and door.
            return DAL.inerRecrdbj(jihao, baojinXJ, cardtime, dorrno);
        }
        /// <summary>
        /// 增加预约卡单独索引
        /// 以组群为索引时限制
        /// </summary>
        /// <param name="carno"></param>
        /// <returns></returns>
        public DataTable GetFxtb(string carno)
        {
            // Issue rows for one card number, returned from the DAL unchanged.
            return DAL.GetFxtb(carno);
        }
        /// <summary>
        /// 区分门禁预约卡与MJUser表继电器动作控制器ID
        /// </summary>
        /// <param name="CarNo"></param>
        /// <param name="MJValidMachine"></param>
        /// <returns></returns>
        public int UpdateMJValidMachine(string CarNo, string MJValidMachine)
        {
            // Returns the DAL's int result for setting MJValidMachine on the given card.
            return DAL.UpdateMJValidMachine(CarNo, MJValidMachine);
        }
        public int InsertMJFaCardRec(string CardNO, string UserNO, string MJCardType, string Tempnumber,
            string MJEndDate, string TimeTeam, string HolidayLimited, string MJIssueUserCard,
            string MjPassword, string HolidLim2)
        {
            // All ten strings pass through in the order they arrive, including the end date and
            // password as plain text; nothing is parsed or checked here.
            return DAL.InsertMJFaCardRec(CardNO, UserNO, MJCardType, Tempnumber, MJEndDate,
                 TimeTeam, HolidayLimited, MJIssueUserCard, MjPassword, HolidLim2);
        }
        /// <summary>
        /// 门禁-返回持卡人护照卡名
        /// </summary>
        /// <param name="mjcardtype"></param>
        /// <returns></returns>
        public string CardTypeMJ(string mjcardtype)
        {
            // Looks up the cardholder card name for a door-access card type code.
            return DAL.CardTypeMJ(mjcardtype);
        }
        /// <summary>
        /// 门禁-把门类型的数字代码转换成名称
        /// </summary>
        /// <param name="DoorTyNameID"></param>
        /// <returns></returns>

        public string GetDoorTypeNames(string DoorTyNameID)
        {
            // Reverse of GetDoorTypeID: turns a numeric door type code, passed as a string, into
            // its name.
            return DAL.GetDoorTypeNames(DoorTyNameID);
        }
    }
}
