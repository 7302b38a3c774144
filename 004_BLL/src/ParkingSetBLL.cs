/*
 * Exposes the parking system's data operations to the layers above by forwarding every call to one
 * ParkingSetDAL object held in a static field. All instances of the class, and its two static
 * methods, share that object. Each method passes its arguments on in declared order and hands back
 * the DAL's result as is, with no validation, conversion, caching or error handling of its own.
 * Only two calls add fixed values: GetRealInTime by card passes false as a fourth argument, and
 * the parameterless GetFreeAll passes 0. Results reach callers as the DAL builds them, including
 * DataTable, DataSet, SqlParameter arrays and KeyValuePair values, and ref parameters carry the
 * DAL's writes back into the caller's variables.
 */
using Model;
using SQLDAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Holds no state beyond the shared static dal field, so any instance behaves like any other.
    /// The class adds no locking, so concurrent callers all reach the same DAL object with whatever
    /// thread behaviour it has.
    /// </summary>
    public class ParkingSetBLL
    {
        /// <summary>
        /// Created once by the static field initializer before the class is first used. If the
        /// ParkingSetDAL constructor throws, first use raises TypeInitializationException and the
        /// class stays unusable for the rest of the application domain. Because the field is
        /// static, the static parameter methods further down also work without an instance.
        /// </summary>
        private static ParkingSetDAL dal = new ParkingSetDAL();
        #region 智慧停车
        /// <summary>
        /// Passes the plate, in/out name and PC name to the DAL in that order and returns its int
        /// unchanged. Nothing here checks for null or empty strings, so such values reach the DAL
        /// as given.
        /// </summary>
        public int AddPreAppearanceInfo(string CarNo, string InOutName, string PCName)
        {
            return dal.AddPreAppearanceInfo(CarNo, InOutName, PCName);
        }
        /// <summary>
        /// Deletes by PC name. Together with the parameterless and plate overloads below, this
        /// gives three delete scopes, chosen only by which method and argument list the caller
        /// uses.
        /// </summary>
        public int DeletePreAppearanceInfoByPCName(string PCName)
        {
            return dal.DeletePreAppearanceInfoByPCName(PCName);
        }
        /// <summary>
        /// Takes no filter, so the scope is whatever the DAL applies to a parameterless call.
        /// Callers who want a narrower delete must use one of the other two methods.
        /// </summary>
        public int DeletePreAppearanceInfo()
        {
            return dal.DeletePreAppearanceInfo();
        }
        /// <summary>
        /// Chosen when one string is passed to DeletePreAppearanceInfo.
        /// DeletePreAppearanceInfoByPCName also takes a single string, so only the method name
        /// separates a plate delete from a PC-name delete.
        /// </summary>
        public int DeletePreAppearanceInfo(string CarNo)
        {
            return dal.DeletePreAppearanceInfo(CarNo);
        }
        /// <summary>
        /// Returns the DAL's bool as is. This layer caches nothing, so every call reaches the data
        /// layer again.
        /// </summary>
        public bool SelectPreAppearanceInfo(string CarNo)
        {
            return dal.SelectPreAppearanceInfo(CarNo);
        }
        /// <summary>
        /// 获取公告信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAnnouncementInfo()
        {
            // The DataTable comes straight from the DAL, so callers must cope with whatever rows
            // it holds.
            return dal.GetAnnouncementInfo();
        }
        /// <summary>
        /// 获取超时后几分钟免费
        /// </summary>
        /// <returns></returns>
        public int GetOverTimeFreeTime()
        {
            // The int is passed through untouched; this layer applies no default and no range
            // check to it.
            return dal.GetOverTimeFreeTime();
        }
        /// <summary>
        /// 记录是否存进场表
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        public bool IsExistCarInRecord(string orderNo)
        {
            // Checks existence by order number alone and returns the DAL's bool with no extra
            // logic.
            return dal.IsExistCarInRecord(orderNo);
        }
        /// <summary>
        /// 获取中心收费的信息
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        public DataTable GetCenterChargeRecord(string CardNO, DateTime dtIn)
        {
            // Looks up by card number and entry time. Both values are forwarded unchanged, so the
            // DateTime keeps whatever precision and Kind the caller gave it.
            return dal.GetCenterChargeRecord(CardNO, dtIn);
        }
        /// <summary>
        /// 获取中心收费的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCenterChargeRecordByOrderNo(string orderNo,DateTime dtIn)
        {
            // Same kind of lookup as GetCenterChargeRecord, but keyed by order number instead of
            // card number; the entry time is forwarded in both cases.
            return dal.GetCenterChargeRecordByOrderNo(orderNo, dtIn);
        }
        /// <summary>
        /// 根据订单号查询订单信息
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        public int GetInspectionFeeInfor(string strOrderNo, string strInTime, string strCardNo, int iParkNo,ref string strPayType ,ref string strPayTime, ref string strPayScene, ref string strPayOrderNo)
        {
            // The four ref strings go straight to the DAL, so anything it writes lands in the
            // caller's variables. As ref arguments they must be assigned before the call, and any
            // one the DAL does not write keeps the caller's starting value.
            return dal.GetInspectionFeeInfor(strOrderNo, strInTime, strCardNo, iParkNo,ref strPayType,ref strPayTime,ref strPayScene,ref strPayOrderNo);
        }
        /// <summary>
        /// 删除临停支付缴费表
        /// </summary>
        /// <returns></returns>
        public int DeleteTemporaryPayRecordByOrderNo(string orderNo)
        {
            // Deletes by order number and returns the DAL's int. This payment-record delete and
            // the car-out delete below are separate calls, and no transaction is opened here, so a
            // caller needing both must make both.
            return dal.DeleteTemporaryPayRecordByOrderNo(orderNo);
        }
        /// <summary>
        /// 删除临停支付缴费表
        /// </summary>
        /// <returns></returns>
        public int DeleteTemporaryCarOutRecordByOrderNo(string orderNo)
        {
            // Forwards to DeleteTemporaryCarOutRecordByOrderNo, a different DAL method from the
            // payment-record delete above, even though both carry the same summary text.
            return dal.DeleteTemporaryCarOutRecordByOrderNo(orderNo);
        }
        /// <summary>
        /// Adds a fixed false as the DAL's fourth argument, so callers of this layer cannot reach
        /// whatever the DAL does when that argument is true. The bool/DateTime pair is returned
        /// exactly as the DAL builds it.
        /// </summary>
        public KeyValuePair<bool, DateTime> GetRealInTime(string CardNO, DateTime InTime, int CarparkNO)
        {
            return dal.GetRealInTime(CardNO, InTime, CarparkNO, false);
        }
        /// <summary>
        /// The order-number overload returns the time as a string rather than a KeyValuePair, so
        /// callers must parse it if they need a DateTime.
        /// </summary>
        public string GetRealInTime(string orderNo)
        {
            return dal.GetRealInTime(orderNo);
        }
        /// <summary>
        /// 设置系统主界面主要参数设置
        /// </summary>
        /// <returns></returns>
        public int SetFirstParameter(Dictionary<string, string> dicSysParameter)
        {
            // The caller's dictionary object is handed on as it is; this layer neither copies it
            // nor checks its keys and values.
            return dal.SetFirstParameter(dicSysParameter);
        }
        #endregion
        //设置中心的参数设置
        public int SetSystemParameter(Dictionary<string, string> dicSysParameter)
        {
            // Follows the same forwarding pattern as SetFirstParameter but reaches a different DAL
            // method; which parameters get written is decided there.
            return dal.SetSystemParameter(dicSysParameter);
        }
        //读取系统参数
        public Dictionary<string, string> GetSystemParameter()
        {
            // Returns the DAL's dictionary object itself, so changes a caller makes to it are made
            // to that same instance.
            return dal.GetSystemParameter();
        }
        /// <summary>
        /// 获取访客车辆
        /// </summary>
        /// <returns></returns>
        public DataTable GetVisitorVehicle(string carNo)
        {
            // The plate string goes through untouched; any trimming or case change has to happen
            // before this call.
            return dal.GetVisitorVehicle(carNo);
        }
        /// <summary>
        /// 根据条件获取访客车辆
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetVisitorVehicleByWhere(string where, string EndTimeWhere)
        {
            // Both filter strings are forwarded verbatim. This layer neither builds nor inspects
            // them, so their content comes entirely from the caller.
            return dal.GetVisitorVehicleByWhere(where, EndTimeWhere);
        }
        /// <summary>
        /// 获取车辆是否收费
        /// </summary>
        /// <returns></returns>
        public int GetSetShouFei(string CardType)
        {
            // Card type goes in and the DAL's int comes out, both unchanged.
            return dal.GetSetShouFei(CardType);
        }
        /// <summary>
        /// 查询出场记录
        /// </summary>
        /// <param name="Temp4"></param>
        /// <returns></returns>
        public DataTable GetCarOutRecord(string Temp4)
        {
            // The DAL searches by whatever string the caller passes as Temp4; no mapping happens
            // here.
            return dal.GetCarOutRecord(Temp4);
        }
        /// <summary>
        /// 添加入场纸样式设置
        /// </summary>
        /// <param name="parkingName">停车场名称</param>
        /// <param name="customerServiceNo">客服电话</param>
        /// <param name="technicalSupport">技术支持</param>
        /// <param name="qrCodeUpWords">二维码上方文字</param>
        /// <param name="ticketEndWords">小票结尾文字</param>
        /// <param name="ticketTitle">小票标题</param>
        /// <returns></returns>
        public int AddCarInTicketsInfo(string parkingName, string customerServiceNo, string technicalSupport, string qrCodeUpWords, string ticketEndWords, string ticketTitle)
        {
            // All six ticket texts are forwarded in declared order. Callers must keep that order
            // exactly: swapping two of the strings still compiles but stores each text under the
            // wrong heading.
            return dal.AddCarInTicketsInfo(parkingName, customerServiceNo, technicalSupport, qrCodeUpWords, ticketEndWords, ticketTitle);
        }
        /// <summary>
        /// 获取入场纸样式
        /// </summary>
        /// <returns></returns>
        public DataTable GetCarInTicketsInfo()
        {
            // Read counterpart of AddCarInTicketsInfo; the DataTable comes straight from the DAL.
            return dal.GetCarInTicketsInfo();
        }
        /// <summary>
        /// 添加岗亭信息
        /// </summary>
        /// <param name="sentrybox_No">岗亭编号</param>
        /// <param name="vehichlejson">岗亭车辆json字符串 格式：请查看对应接口文档</param>
        /// <returns></returns>
        public int InsertSentryBox(string sentrybox_No, string vehichlejson)
        {
            // The JSON text passes through as a plain string. It is not parsed or checked here, so
            // malformed JSON reaches the DAL unchanged.
            return dal.InsertSentryBox(sentrybox_No, vehichlejson);
        }
        /// <summary>
        /// 修改总停车中免费优惠信息
        /// </summary>
        /// <param name="CardNo"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="inTime"></param>
        /// <param name="SFJE"></param>
        /// <param name="outTime"></param>
        /// <returns></returns>
        public int UpdateYunjcsfFreeReason(string Free, string CardNO, int CarparkNO, DateTime inTime, string File, DateTime outTime, string CardType)
        {
            // The seven arguments are forwarded in the order Free, CardNO, CarparkNO, inTime,
            // File, outTime, CardType. UpdateFreeReason takes nearly the same values with CardType
            // first, so moving a call between the two needs the arguments reordered.
            return dal.UpdateYunjcsfFreeReason(Free, CardNO, CarparkNO, inTime, File, outTime, CardType);
        }
        /// <summary>
        /// 判断是否为中心已收费
        /// </summary>
        /// <param name="CPH">车牌号</param>
        /// <param name="dtIn">进场时间</param>
        /// <param name="sfTime">收费时间</param>
        /// <returns></returns>
        public bool getCenterCloudPay(string CPH,DateTime dtIn, DateTime sfTime)
        {
            // Forwards the plate, entry time and charge time unchanged and returns the DAL's bool.
            return dal.getCenterCloudPay(CPH, dtIn, sfTime);
        }
        /// <summary>
        /// 获取中心收费时间
        /// </summary>
        /// <param name="CPH">车牌号</param>
        /// <param name="dtIn">进场时间</param>
        /// <returns></returns>
        public string getCloudSftime(string CPH,string cardNo, DateTime dtIn)
        {
            // Takes the card number as well as the plate and entry time, and all three reach the
            // DAL. The string result is returned without parsing.
            return dal.getCloudSftime(CPH, cardNo, dtIn);
        }
        /// <summary>
        /// 是否存在云进场记录
        /// </summary>
        /// <param name="carno">车牌号</param>
        /// <param name="strOrderNo">订单号码</param>
        /// <returns></returns>
        public bool IsExistCloudInRecord(string carNo, string strOrderNo,bool IsUnlicensedVehicle= false)
        {
            // IsUnlicensedVehicle defaults to false, so every two-argument call sends false to the
            // DAL. Pass true explicitly to get the other behaviour.
            return dal.IsExistCloudInRecord(carNo, strOrderNo, IsUnlicensedVehicle);
        }
        /// <summary>
        /// 上传入场订单信息
        /// </summary>
        /// <param name="orderno">订单编号</param>
        /// <param name="carno">车牌号</param>
        /// <param name="cartype">车辆类型</param>
        /// <param name="entertime">入场时间</param>
        /// <param name="gatename">入口名称</param>
        /// <param name="operatorname">操作员</param>
        /// <param name="imgpath">抓拍图片</param>
        /// <param name="reserveOrderNo">预约订单编号（如果没有，那么预约订单编号为空）</param>
        /// <param name="iSynflag">是否正常同步(如果道闸抬杆之后，再进行同步上传进场订单，为1，其他情况为0)</param>
        public void addzh_enter(string orderNo, string carNo, string carType, string enterTime, string gateName, string operatorName, string imgpath, string reserveOrderNo, int iSynflag = 0)
        {
            // Void, so callers get no result back from this layer. When omitted, iSynflag goes to
            // the DAL as 0.
            dal.addzh_enter(orderNo, carNo, carType, enterTime, gateName, operatorName, imgpath, reserveOrderNo, iSynflag);
        }
        /// <summary>
        /// 修改服务器【车辆信息表】的车辆类型
        /// </summary>
        /// <param name="oldcarNo">车牌号</param>
        /// <param name="carType">新车辆类型</param>
        public void addzh_updateCar(string oldcarNo, string carNo, string carType)
        {
            // The old plate, new plate and type go through in that order. All three are strings,
            // so a swapped call still compiles.
            dal.addzh_updateCar(oldcarNo, carNo, carType);
        }
        /// <summary>
        /// 更加车牌和时间获取车辆是否锁定
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <returns></returns>
        public DataTable getLockStuat(string carNo, string intTime)
        {
            // The entry time is a string here, not a DateTime, so its format must already match
            // what the DAL expects.
            return dal.getLockStuat(carNo, intTime);
        }
        /// <summary>
        /// 获取智慧停车进场数据
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public DataTable Getzh_EnterCar(string orderNo)
        {
            // Order number in, DataTable out; no extra filtering is done here.
            return dal.Getzh_EnterCar(orderNo);
        }
        /// <summary>
        /// 根据卡券卡号获取卡券详情
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public DataTable getCoupon(string CardNo)
        {
            // Returns the DAL's coupon DataTable unchanged.
            return dal.getCoupon(CardNo);
        }
        /// <summary>
        /// 获取卡券最近一条使用记录
        /// </summary>
        /// <param name="couponId">ID</param>
        /// <returns></returns>
        public DataTable GetCouponRcord(string couponId)
        {
            // The coupon id stays a string at this layer, even if it looks numeric, and is
            // forwarded without conversion.
            return dal.GetCouponRcord(couponId);
        }
        /// <summary>
        /// 根据车牌获取预约订单
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public string getReserveCar(string carNo)
        {
            // Returns the DAL's string directly; nothing is substituted here when no reservation
            // matches.
            return dal.getReserveCar(carNo);
        }

        /// <summary>
        /// Parameterless count; the DAL's int is returned unchanged.
        /// </summary>
        public int GetReserveCarCount()
        {
            return dal.GetReserveCarCount();
        }

        /// <summary>
        /// Deletes by plate only. No time range is applied here, so the DAL alone decides which
        /// rows match.
        /// </summary>
        public int DeleteOutRecord(string CPH)
        {
            return dal.DeleteOutRecord(CPH);
        }

        /// <summary>
        /// where defaults to null, so a call with no arguments sends null to the DAL. Any filter
        /// text that is given passes through without inspection.
        /// </summary>
        public DataTable GetReserveCarInfo(string where = null)
        {
            return dal.GetReserveCarInfo(where);
        }

        /// <summary>
        /// Deletes by integer ID and returns the DAL's int as given.
        /// </summary>
        public int DelReserveCar(int ID)
        {
            return dal.DelReserveCar(ID);
        }
        /// <summary>
        /// Takes only the ID, so what changes on that record is fixed inside the DAL and cannot be
        /// varied from this layer.
        /// </summary>
        public int UpdateReserveCar(int ID)
        {
            return dal.UpdateReserveCar(ID);
        }
        /// <summary>
        /// 智慧停车上传出场信息
        /// </summary>
        /// <param name="freeReason">免费原因代码表</param>
        public void addzh_outCar(string orderNo, string carNo, string carType, string outTime, string gateName, string operatorName, string imgpath, string totalAmount, string couponId, string couponMoney, decimal walletPayMoney, string zh_ycflag,string freeReason, string enterTime)
        {
            // Fourteen arguments pass in declared order. The amounts are strings except
            // walletPayMoney, which is a decimal, so callers must format totalAmount and
            // couponMoney themselves.
            dal.addzh_outCar(orderNo, carNo, carType, outTime, gateName, operatorName, imgpath, totalAmount, couponId, couponMoney, walletPayMoney, zh_ycflag, freeReason, enterTime);
        }
        /// <summary>
        /// 车辆未进场，无需支付，智慧停车上传出场信息
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="gateName"></param>
        /// <param name="operatorName"></param>
        /// <param name="imgpath"></param>
        /// <param name="totalAmount"></param>
        public void addzh_outCarNoInPark(string orderNo, string gateName, string operatorName, string imgpath, string totalAmount,string freeReason)
        {
            // Shorter variant of addzh_outCar. It sends no plate, type or times, only the order
            // number, gate, operator, image path, amount and free reason.
            dal.addzh_outCarNoInPark(orderNo, gateName, operatorName, imgpath, totalAmount, freeReason);
        }
        /// <summary>
        /// 根据车牌号获取车辆全额和订单编号
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <returns></returns>
        public KeyValuePair<string, decimal> getTotalAmount(string carNo, string inTime, string orderNo)
        {
            // The KeyValuePair is built by the DAL and returned as is, with a string Key and a
            // decimal Value.
            return dal.getTotalAmount(carNo, inTime, orderNo);
        }

        /// <summary>
        /// 智慧停车添加停车场月租车辆数据
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="iusseTime"></param>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="homeAddress"></param>
        /// <param name="mobNumber"></param>
        /// <param name="carSpalcesNum"></param>
        /// <param name="stuat"></param>
        /// <param name="chargeMoney"></param>
        /// <param name="operatorName"></param>
        /// <param name="sMachineNo"></param>
        /// <param name="sParkNo"></param>
        public void addzh_MthCar(string carNo, string carType, string beginTime, string endTime, string iusseTime, string userNo, string userName,
            string homeAddress, string mobNumber, string carSpalcesNum, string stuat, string chargeMoney, string operatorName,
            string sMachineNo, string sParkNo)
        {
            // All fifteen values, amounts and dates included, are strings forwarded in declared
            // order. Nothing is parsed or validated before the DAL receives them.
            dal.addzh_MthCar(carNo, carType, beginTime, endTime, iusseTime, userNo, userName, homeAddress, mobNumber, carSpalcesNum, stuat, chargeMoney, operatorName, sMachineNo, sParkNo);
        }
        /// <summary>
        /// 添加月租车续费订单
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="chargeMoney"></param>
        /// <param name="operatorName"></param>
        /// <param name="carType"></param>
        public void add_zh_MthCarCharge(string carNo, string beginTime, string endTime, string chargeMoney, string operatorName, string carType)
        {
            // Void pass-through. carType comes last here, while addzh_MthCar takes it second, so
            // the two calls are not interchangeable by position.
            dal.add_zh_MthCarCharge(carNo, beginTime, endTime, chargeMoney, operatorName, carType);
        }
        /// <summary>
        /// 智慧停车上传超长临出车辆进场信息
        /// </summary>
        public void addzh_Estenter(string orderNo, string carNo, string carType, string enterTime, string gateName, string imgpath)
        {
            // Entry counterpart of addzh_Estout: six strings are forwarded and no result is
            // returned.
            dal.addzh_Estenter(orderNo, carNo, carType, enterTime, gateName, imgpath);
        }
        /// <summary>
        /// 智慧停车上传超长临出车辆出场信息
        /// </summary>
        public void addzh_Estout(string orderNo, string carNo, string carType, string outTime, int ctlNo, string gateName, string imgpath)
        {
            // Void overload. The int-returning overload below adds the unlicensed flag, charge,
            // coupon, discount and free-reason values, and C# picks between the two by argument
            // count.
            dal.addzh_Estout(orderNo, carNo, carType, outTime, ctlNo, gateName, imgpath);
        }
        /// <summary>
        /// 保存超长临出
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="carNo"></param>
        /// <param name="carType"></param>
        /// <param name="outTime"></param>
        /// <param name="ctlNo"></param>
        /// <param name="gateName"></param>
        /// <param name="imgpath"></param>
        /// <param name="isUnlicensedVehicle">无牌车标识</param>
        /// <param name="chargeMoney">收费金额</param>
        /// <param name="couponKey">优惠券号</param>
        /// <param name="couponMoney">优惠券金额</param>
        /// <param name="strDZ">打折金额</param>
        /// <param name="freeReason">免费原因</param>
        /// <returns></returns>
        public int addzh_Estout(string orderNo, string carNo, string carType, string outTime, int ctlNo, string gateName, string imgpath, int isUnlicensedVehicle, string chargeMoney, string couponKey, string couponMoney, string strDZ, string freeReason)
        {
            // Unlike the void overload, this returns the DAL's int. isUnlicensedVehicle is an int
            // flag here, so callers pass a number rather than a bool.
            return dal.addzh_Estout(orderNo, carNo, carType, outTime, ctlNo, gateName, imgpath, isUnlicensedVehicle, chargeMoney, couponKey, couponMoney, strDZ, freeReason);
        }
        public int DeleteEstCarOutByOrderNo(string orderNo)
        {
            // Deletes by order number; the int comes straight from the DAL.
            return dal.DeleteEstCarOutByOrderNo(orderNo);
        }
        public int UpdateEstCarOut(string orderNo, string carType, string chargeMoney, string couponKey, string couponMoney, string strDZ, string sMonthChargeMemo)
        {
            // Seven-string overload. The two-string and int overloads below reach separate DAL
            // methods of the same name, so the argument list alone decides which update runs.
            return dal.UpdateEstCarOut(orderNo, carType, chargeMoney, couponKey, couponMoney, strDZ, sMonthChargeMemo);
        }
        /// <summary>
        /// 更新进场车辆类型
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="carType">车辆类型</param>
        /// <returns></returns>
        public int UpdateEnterCar(string orderNo, string carType)
        {
            // Forwards the order number and the new type; no check is made here that the order
            // exists.
            return dal.UpdateEnterCar(orderNo, carType);
        }
        public DataTable GetEstCarOut(int CtrlNumber)
        {
            // The int overload looks up by control number, while the string overload below looks
            // up by order number. Passing an int instead of a string therefore changes what is
            // searched.
            return dal.GetEstCarOut(CtrlNumber);
        }
        public DataTable GetEstCarOut(string orderNo)
        {
            // The string overload looks up by order number.
            return dal.GetEstCarOut(orderNo);
        }
        public int CancelEstCarOut(string orderNo)
        {
            // Cancels by order number; the int overload below cancels by numeric ID instead.
            return dal.CancelEstCarOut(orderNo);
        }
        public int CancelEstCarOut(int ID)
        {
            // Numeric-ID overload of CancelEstCarOut.
            return dal.CancelEstCarOut(ID);
        }
        public int UpdateEstCarOut(string orderNo, string carNo)
        {
            // Two-string overload taking the order number and then the plate.
            return dal.UpdateEstCarOut(orderNo, carNo);
        }
        public int UpdateEstCarOut(int ID)
        {
            // ID-only overload; like CancelEstCarOut(int), it takes a numeric ID.
            return dal.UpdateEstCarOut(ID);
        }
        /// <summary>
        /// 上传缴费订单
        /// </summary>
        /// <param name="payOrderNo">支付订单号</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="carType">车辆类型</param>
        /// <param name="payTime">支付时间</param>
        /// <param name="payMoney">支付金额</param>
        /// <param name="payType">支付方式（"1":钱包支付,"2":微信支付,"3":现金支付,"4":优惠券支付）</param>
        /// <param name="couponId">优惠券编号</param>
        /// <param name="realCouponValue">优惠券实际冲抵金额</param>
        /// <param name="iFlag">冲正标识 0-正常订单 1-冲正订单</param>
        public void addzh_PayOrder(string payOrderNo, string orderNo, string carNo, string carType, string payTime, string payMoney, string enterTime, string payType, string couponId = "", string realCouponValue = "", int iFlag = 0, decimal deciPayedMoney = 0, int iDelete = 0)
        {
            // Omitted optional arguments are still sent to the DAL: the coupon fields as empty
            // strings and iFlag, deciPayedMoney and iDelete as 0. The time and amounts are
            // strings, except deciPayedMoney, which is a decimal.
            dal.addzh_PayOrder(payOrderNo, orderNo, carNo, carType, payTime, payMoney, enterTime, payType, couponId, realCouponValue, iFlag, deciPayedMoney, iDelete);
        }
        /// <summary>
        /// 智慧停车上传优惠券使用情况
        /// </summary>
        /// <param name="couponId">优惠券ID</param>
        /// <returns></returns>
        public int UpdateCouponStatus(string couponId)
        {
            // Takes only the coupon id, so the status that gets written is fixed inside the DAL.
            return dal.UpdateCouponStatus(couponId);
        }
        //根据计算机名称得到岗亭
        public DataSet GetCtrName(string sPCName)
        {
            // Returns a DataSet rather than a DataTable, so callers must pick the table they need
            // from it.
            return dal.GetCtrName(sPCName);
        }
        //检查计费IP地址是否已经存在
        public DataTable GetJiaoFeiIP(string sPCName, string IP)
        {
            // Forwards both the PC name and the IP; callers test the returned DataTable for rows.
            return dal.GetJiaoFeiIP(sPCName, IP);
        }
        /// <summary>
        /// 监控中心读取主通道IP
        /// </summary>
        /// <returns></returns>
        public DataTable CMonitoring()
        {
            // Parameterless read that returns the DAL's DataTable.
            return dal.CMonitoring();
        }
        //根据卡号得到卡类型
        public string GetCardType(string CardNO)
        {
            // Card number in, type string out, both unchanged.
            return dal.GetCardType(CardNO);
        }
        //根据卡得到卡号
        public string GetCardNO(string strCPH)
        {
            // Plate in, card number string out. No mapping is cached here, so every call reaches
            // the DAL.
            return dal.GetCardNO(strCPH);
        }
        //出口记录常规卡管理记录到出口流水表
        public int AddOutName(OutNameModel model, int OnLine)
        {
            // Passes the caller's own model instance along with the OnLine flag, so any field the
            // DAL sets on the model is visible to the caller afterwards.
            return dal.AddOutName(model, OnLine);
        }
        //出口记录常规卡管理记录到出口流水表
        public int AddOutName_New(OutNameModel model, int OnLine)
        {
            // Takes the same arguments as AddOutName but reaches AddOutName_New in the DAL, so
            // switching between the two only changes which wrapper is called.
            return dal.AddOutName_New(model, OnLine);
        }
        /// <summary>
        /// 记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddTemporaryCarOutRecord(OutNameModel model)
        {
            // Takes the same OutNameModel type as AddOutName but no online flag.
            return dal.AddTemporaryCarOutRecord(model);
        }
        //出口记录储值卡管理记录到出口流水表
        public int AddSOutName(OutNameModel model)
        {
            // Model-only write to a separate DAL method; no online flag is passed.
            return dal.AddSOutName(model);
        }
        //出口记录免费放行记录出口记录
        public int AddFreOutName(OutNameModel model, DataRow dr)
        {
            // Forwards both the model and the caller's DataRow. The row keeps its link to its own
            // table, so the DAL receives the live row, not a detached copy.
            return dal.AddFreOutName(model, dr);
        }
        //入口
        public int AddAdmission(AdmissionModel model, int OnLine)
        {
            // Forwards the model and the OnLine flag and returns the DAL's int unchanged.
            return dal.AddAdmission(model, OnLine);
        }
        //入口
        public int AddAdmission_New(AdmissionModel model, int OnLine)
        {
            // Parallel to AddAdmission, but reaches AddAdmission_New in the DAL.
            return dal.AddAdmission_New(model, OnLine);
        }
        //入口 是否能入更新
        public int OverUpdateDel(string cardno)
        {
            // Takes only the card number; the int result is returned as the DAL gives it.
            return dal.OverUpdateDel(cardno);
        }
        //记录发行月卡
        public int AddFxInfoCard(string CardFlag, string carno, string manageNo, string CarValidStartDate, string CarValidEndDate, string CarValidMachine)
        {
            // Six strings, the two dates included, are forwarded in order, so their formats must
            // already suit the DAL.
            return dal.AddFxInfoCard(CardFlag, carno, manageNo, CarValidStartDate, CarValidEndDate, CarValidMachine);
        }
        //设置权限
        //获取该操作员工号的总记录数
        public int IfMjczyRows(string userno)
        {
            // User number in, the DAL's int out.
            return dal.IfMjczyRows(userno);
        }
        //读取操作员操作菜单权限的名称
        public int AddMJczy(string userno)
        {
            // Takes only the user number; what gets added is decided inside the DAL.
            return dal.AddMJczy(userno);
        }
        /// <summary>
        /// 修改出入口记录中的车辆用途
        /// </summary>
        /// <param name="CarNo">卡号</param>
        /// <param name="CarValidMachine">车辆用途</param>
        public int UpdateCarValidMachine(string CarNo, string CarValidMachine)
        {
            // CarNo and CarValidMachine are forwarded in that order. Both are strings, so swapped
            // arguments would still compile.
            return dal.UpdateCarValidMachine(CarNo, CarValidMachine);
        }
        //计费模式
        public DataTable dtJmhdb(int jihao)
        {
            // Takes jihao as an int, whereas GetFlag below takes it as a string, so callers must
            // convert to match.
            return dal.dtJmhdb(jihao);
        }
        ///查询硬件设备场名
        public DataTable MacJihaoCheChang()
        {
            // Parameterless read returning the DAL's DataTable.
            return dal.MacJihaoCheChang();
        }
        public DataTable GetFxtb(string carno)
        {
            // Plate in, DataTable out.
            return dal.GetFxtb(carno);
        }
        //读取得到长期卡类型
        public DataTable GetFlag(string jihao)
        {
            // The string jihao is forwarded unchanged.
            return dal.GetFlag(jihao);
        }
        //入口不记录到场内记录
        public int AddSAdmission(AdmissionModel model)
        {
            // Model-only admission write, separate from AddAdmission and AddAdmission_New, which
            // also take an online flag.
            return dal.AddSAdmission(model);
        }
        //删除所有卡对应的配置信息
        public int DeleteStant(string CardType)
        {
            // If this delete is paired with AddStant to replace settings, the two run as separate
            // calls, and this layer opens no transaction around them.
            return dal.DeleteStant(CardType);
        }
        //增加配置信息
        public int AddStant(SFStand model)
        {
            // Adds one SFStand model per call, so several settings need several calls.
            return dal.AddStant(model);
        }
        //读取岗亭通道配置
        public DataSet GetChannelSet(string sPCName)
        {
            // PC-name overload; the parameterless and (string, int) overloads reach other DAL
            // methods with the same name.
            return dal.GetChannelSet(sPCName);
        }
        public DataSet GetChannelSet()
        {
            // Takes no filter argument, so the DAL decides the full scope.
            return dal.GetChannelSet();
        }
        /// <summary>
        /// 读取中心软件的通道配置
        /// </summary>
        public DataSet GetChannelSetByMonitoringCenter()
        {
            // Parameterless read for the monitoring centre, kept separate from GetChannelSet().
            return dal.GetChannelSetByMonitoringCenter();
        }
        //保存岗亭对应的设备
        public bool SaveChannelSet(DataTable dt, string sPCName)
        {
            // Forwards the DataTable, with its current row states, and the PC name. The bool is
            // the DAL's outcome and is not rechecked here.
            return dal.SaveChannelSet(dt, sPCName);
        }
        public DataSet GetConstant(string sType)
        {
            // Type string in, DataSet out.
            return dal.GetConstant(sType);
        }
        //赋值在本机使用设备
        public bool GetChannelToVar(string sPCName)
        {
            // Returns only a bool. Any values this call assigns are set inside the DAL, not in
            // this layer.
            return dal.GetChannelToVar(sPCName);
        }
        public DataSet GetChannelSetByAndroidIP(string sPCName, string AndroidIP)
        {
            // Forwards the PC name and then the Android IP.
            return dal.GetChannelSetByAndroidIP(sPCName, AndroidIP);
        }
        public DataSet GetChannelSet(string sPCName, int K)
        {
            // Adds the int K to the PC-name lookup; K is passed through without a range check.
            return dal.GetChannelSet(sPCName, K);
        }
        public DataSet GetAllChannelSet(int K)
        {
            // All-channels variant that takes only K.
            return dal.GetAllChannelSet(K);
        }
        public DataTable GetParkSysSet(string sPCName)
        {
            // PC name in, DataTable out.
            return dal.GetParkSysSet(sPCName);
        }
        /// <summary>
        /// 保存系统设置，显示语音播报
        /// </summary>
        public bool SaveParkSysSet(string sPCName)
        {
            // Takes only the PC name, so nothing in this layer decides which values get saved.
            return dal.SaveParkSysSet(sPCName);
        }
        /// <summary>
        /// 第一个模块是否存在岗亭
        /// </summary>
        /// <param name="sPCName"></param>
        /// <param name="strStationNO"></param>
        /// <returns></returns>
        public int IsStation(string sPCName, int strStationNO)
        {
            // The parameter strStationNO is an int despite its prefix. It is forwarded with the PC
            // name, and the DAL's int is returned.
            return dal.IsStation(sPCName, strStationNO);
        }
        public int IsCtrlNumber(string sPCName, int iCtrlNumber)
        {
            // Same pattern as IsStation, but with a control number.
            return dal.IsCtrlNumber(sPCName, iCtrlNumber);
        }
        public int DeleteCtrlNumber(int JiHao)
        {
            // Deletes by JiHao number and returns the DAL's int.
            return dal.DeleteCtrlNumber(JiHao);
        }
        public DataTable GetMonthRuleDefine()
        {
            // Reads the rule table that SaveMonthRuleDefine writes back.
            return dal.GetMonthRuleDefine();
        }
        public bool SaveMonthRuleDefine(DataTable dt)
        {
            // The whole DataTable is handed over; row states such as Added, Modified or Deleted
            // are whatever the caller left on it.
            return dal.SaveMonthRuleDefine(dt);
        }
        public DataTable GetFreeReasonDefine()
        {
            // Read counterpart of SaveFreeReasonDefine.
            return dal.GetFreeReasonDefine();
        }
        public bool SaveFreeReasonDefine(DataTable dt)
        {
            // The table is handed over as is, with its current row states.
            return dal.SaveFreeReasonDefine(dt);
        }
        /// <summary>
        /// 得到卡类型数量
        /// </summary>
        /// <returns></returns>
        public List<int> GetCardTypeCount()
        {
            // Returns the DAL's List<int> directly; what each position holds is set by the DAL.
            return dal.GetCardTypeCount();
        }
        /// <summary>
        /// 得到交接班信息
        /// </summary>
        /// <param name="opterCard"></param>
        /// <param name="workDatetime"></param>
        /// <returns></returns>
        public SqlParameter[] GetLoadCar(string opterCard, DateTime workDatetime)
        {
            // Returns a SqlParameter array, which ties callers to System.Data.SqlClient; callers
            // read their values from the parameters in that array.
            return dal.GetLoadCar(opterCard, workDatetime);
        }
        public SqlParameter[] GetLoadCarTest(string opterCard, DateTime workDatetime)
        {
            // Same signature as GetLoadCar, but reaches GetLoadCarTest in the DAL.
            return dal.GetLoadCarTest(opterCard, workDatetime);
        }
        /// <summary>
        /// 读取设备配置
        /// </summary>
        public DataSet GetReadName(string sPCName)
        {
            // PC name in, DataSet out.
            return dal.GetReadName(sPCName);
        }
        /// <summary>
        /// 记录软件下次启动是否记录系统日志，默认为不记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddRecordMemory(RecordMemoryModel model)
        {
            // Forwards the caller's model instance and returns the DAL's int.
            return dal.AddRecordMemory(model);
        }
        /// <summary>
        /// 出口查询常规卡表有没有
        /// </summary>
        /// <param name="MyCardNO"></param>
        /// <returns></returns>
        public DataSet GetCargooutrecord(string MyCardNO)
        {
            // Card number in, DataSet out; callers check its tables for rows.
            return dal.GetCargooutrecord(MyCardNO);
        }
        /// <summary>
        /// 出口查询储值卡表有没有
        /// </summary>
        /// <param name="MyCardNO"></param>
        /// <returns></returns>
        public DataSet GetCarcomerecord(string MyCardNO)
        {
            // Same shape as GetCargooutrecord, but reaches a different DAL lookup.
            return dal.GetCarcomerecord(MyCardNO);
        }
        /// <summary>
        /// 出口查询访客发行表有没有
        /// </summary>
        /// <param name="MyCardNO"></param>
        /// <returns></returns>
        public DataSet GetMyRsX(string MyCardNO, string CardType, int CarparkNO, int BigSmall, string qrCode)
        {
            // Forwards five values, the qrCode string included; GetOutMyRsX below takes only the
            // first four.
            return dal.GetMyRsX(MyCardNO, CardType, CarparkNO, BigSmall, qrCode);
        }
        /// <summary>
        /// 出口查询发行表有没有
        /// </summary>
        /// <param name="MyCardNO"></param>
        /// <returns></returns>
        public DataSet GetMyfaxingssue(string MyCardNO)
        {
            // Card number in, DataSet out.
            return dal.GetMyfaxingssue(MyCardNO);
        }
        /// <summary>
        /// 获取在场记录
        /// </summary>
        /// <param name="n"></param>
        public DataTable GetMyCarComeRecord(string where)
        {
            // The where string is passed verbatim; this layer neither builds nor inspects it.
            return dal.GetMyCarComeRecord(where);
        }
        /// <summary>
        /// 出口收费的时候赋值到已付款
        /// </summary>
        /// <param name="MyCardNO"></param>
        /// <returns></returns>
        public int UpdateMyfaxingssue(string MyCardNO)
        {
            // Takes only the card number, so what is updated is fixed by the DAL.
            return dal.UpdateMyfaxingssue(MyCardNO);
        }
        /// <summary>
        /// 出口查询发行表有没有
        /// </summary>
        /// <param name="MyCardNO"></param>
        /// <returns></returns>
        public DataSet GetOutMyRsX(string MyCardNO, string CardType, int CarparkNO, int BigSmall)
        {
            // Four-argument lookup without the qrCode that GetMyRsX takes.
            return dal.GetOutMyRsX(MyCardNO, CardType, CarparkNO, BigSmall);
        }
        /// <summary>
        /// 北京计费模式加附加费
        /// </summary>
        /// <param name="CardType"></param>
        /// <param name="InTime"></param>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public decimal GetMONEYBEIJING(string CardType, DateTime InTime, DateTime OutTime)
        {
            // Both DateTimes are forwarded unchanged, and the DAL's decimal is returned with no
            // rounding here.
            return dal.GetMONEYBEIJING(CardType, InTime, OutTime);
        }
        /// <summary>
        /// 广州计费模式
        /// </summary>
        /// <param name="CardType"></param>
        /// <param name="InTime"></param>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public decimal GetMONEYGZ(string CardType, DateTime InTime, DateTime OutTime)
        {
            // Same three inputs as GetMONEYBEIJING, but reaches GetMONEYGZ; the decimal is not
            // adjusted here.
            return dal.GetMONEYGZ(CardType, InTime, OutTime);
        }
        /// <summary>
        /// 通用计费模式
        /// </summary>
        /// <param name="iChargeType">计费编号</param>
        /// <param name="CardType"></param>
        /// <param name="InTime"></param>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public decimal GetMONE(int iChargeType, string CardType, DateTime InTime, DateTime OutTime, int iFreeTime)
        {
            // iChargeType and iFreeTime are ints passed straight through with the card type and
            // both times. Nothing is added to or rounded from the decimal the DAL returns.
            return dal.GetMONE(iChargeType, CardType, InTime, OutTime, iFreeTime);
        }
        /// <summary>
        /// 读取在发行表查询对应卡的信息
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public DataSet GetReadFaxing(string CardNo)
        {
            // Single-argument overload by card number.
            return dal.GetReadFaxing(CardNo);
        }
        public DataSet GetReadFaxing(string CarPlace, string CardNo)
        {
            // Two-string overload with CarPlace first; GetReadIn below takes the same pair in the
            // same order.
            return dal.GetReadFaxing(CarPlace, CardNo);
        }
        public DataSet GetReadIn(string CarPlace, string CardNo)
        {
            // Takes CarPlace and then CardNo, the same order as the two-argument GetReadFaxing.
            return dal.GetReadIn(CarPlace, CardNo);
        }
        /// <summary>
        /// 如果固定车
        /// </summary>
        /// <param name="s_Cardno"></param>
        /// <returns></returns>
        public DataSet Get_MonthCardEndDate(string s_Cardno)
        {
            // Card number in, DataSet out.
            return dal.Get_MonthCardEndDate(s_Cardno);
        }
        /// <summary>
        /// 出口缴费更新卡状态
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public int UpdateTemp(string CardNo)
        {
            // Takes only the card number; the state written is fixed by the DAL.
            return dal.UpdateTemp(CardNo);
        }
        /// <summary>
        /// 取得发行结束时间
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public DataSet GetEndDate(string CardNo)
        {
            // Card number in, DataSet out.
            return dal.GetEndDate(CardNo);
        }
        /// <summary>
        /// 根据出口时间页面查询数据服务器日志信息
        /// </summary>
        /// <param name="OutDate"></param>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public DataSet GetOutCardNo(DateTime outDate, string CardNo, int TTCBianHao, int BigSmall)
        {
            // Forwards outDate, the card number, TTCBianHao and BigSmall in that order.
            return dal.GetOutCardNo(outDate, CardNo, TTCBianHao, BigSmall);
        }
        /// <summary>
        /// 根据进场，交费时间进行查询
        /// </summary>
        /// <returns></returns>
        public DataSet GetOutCardNo2(DateTime InDate, DateTime OutDate, string CardNo, int TTCBianHao, int BigSmall, string SFJE)
        {
            // Adds an entry time and SFJE to the lookup. SFJE is a string, not a decimal, at this
            // layer.
            return dal.GetOutCardNo2(InDate, OutDate, CardNo, TTCBianHao, BigSmall, SFJE);
        }
        /// <summary>
        /// 根据进场时间来查询纪录
        /// </summary>
        /// <param name="outDate"></param>
        /// <param name="CardNo"></param>
        /// <param name="TTCBianHao"></param>
        /// <param name="BigSmall"></param>
        /// <returns></returns>
        public DataSet GetInCardNo(DateTime outDate, string CardNo, int TTCBianHao, int BigSmall)
        {
            // The parameter named outDate is forwarded as the first argument of GetInCardNo,
            // whatever time the caller puts in it.
            return dal.GetInCardNo(outDate, CardNo, TTCBianHao, BigSmall);
        }
        public int UpdateOut(OutNameModel model, int CarparkNO, int BigSmall)
        {
            // Forwards the model, car park number and BigSmall. UpdateIn with the same three
            // arguments reaches a different DAL method.
            return dal.UpdateOut(model, CarparkNO, BigSmall);
        }
        /// <summary>
        /// 出口还原模式
        /// </summary>
        /// <param name="model"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="BigSmall"></param>
        /// <returns></returns>
        public int UpdateIn(OutNameModel model, int CarparkNO, int BigSmall)
        {
            // Same three arguments as UpdateOut. The AdmissionModel overload of UpdateIn further
            // down is a separate method, chosen by argument type.
            return dal.UpdateIn(model, CarparkNO, BigSmall);
        }
        /// <summary>
        /// 读取出场图片
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public DataSet GetOUTpic(string CardNO, int CarparkNO, int BigSmall)
        {
            // Forwards the card number, car park number and BigSmall, and returns the DAL's
            // DataSet.
            return dal.GetOUTpic(CardNO, CarparkNO, BigSmall);
        }
        /// <summary>
        /// 出口更新储值卡余额
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="Money"></param>
        /// <returns></returns>
        public int UpdateBalance(string CardNO, decimal Money)
        {
            // Money is a decimal passed unchanged; how it is applied to the balance is decided by
            // the DAL.
            return dal.UpdateBalance(CardNO, Money);
        }
        /// <summary>
        /// 出口更新优惠金额
        /// </summary>
        /// <param name="SFMoney"></param>
        /// <param name="FreeMoney"></param>
        /// <param name="Free"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        public int UpdateFreeReason(string CardType, string Free, string CardNO, int CarparkNO, DateTime inTime, string File, DateTime outTime)
        {
            // CardType comes first here, while UpdateYunjcsfFreeReason takes the same values with
            // CardType last. Mixing up the two signatures still compiles but puts the strings in
            // the wrong places.
            return dal.UpdateFreeReason(CardType, Free, CardNO, CarparkNO, inTime, File, outTime);
        }
        /// <summary>
        /// 放弃进场
        /// </summary>
        /// <param name="CardType"></param>
        /// <param name="Free"></param>
        /// <param name="CardNO"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="inTime"></param>
        /// <param name="File"></param>
        /// <returns></returns>
        public int GiveUpFreeReason(string CardType, string Free, string CardNO, int CarparkNO, DateTime inTime, string File)
        {
            // Like UpdateFreeReason, but without an out time.
            return dal.GiveUpFreeReason(CardType, Free, CardNO, CarparkNO, inTime, File);
        }
        /// <summary>
        /// 更新优惠
        /// </summary>
        /// <param name="YSJE"></param>
        /// <param name="CardNO"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        public int UpdateYSJE(decimal YSJE, string CardNO, int CarparkNO, DateTime inTime, DateTime outTime)
        {
            // YSJE is a decimal forwarded unchanged, together with the card, car park number and
            // both times.
            return dal.UpdateYSJE(YSJE, CardNO, CarparkNO, inTime, outTime);
        }
        /// <summary>
        /// 更新优惠
        /// </summary>
        /// <param name="YSJE"></param>
        /// <param name="CardNO"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        public int UpdateYSJEJiHaoDZ(decimal SFJE, decimal YSJE, string strOutGateName, string CardNO, int CarparkNO, DateTime inTime, DateTime outTime)
        {
            // Adds SFJE and an out-gate name to the UpdateYSJE arguments and reaches
            // UpdateYSJEJiHaoDZ.
            return dal.UpdateYSJEJiHaoDZ(SFJE, YSJE, strOutGateName, CardNO, CarparkNO, inTime, outTime);
        }
        /// <summary>
        /// 读取临时卡配置
        /// </summary>
        /// <param name="CardType"></param>
        /// <returns></returns>
        public DataTable GetSFStant(string CardType)
        {
            // Card type in, DataTable out.
            return dal.GetSFStant(CardType);
        }
        /// <summary>
        /// 读取是否预收费车辆
        /// </summary>
        /// <param name="CardType"></param>
        /// <returns></returns>
        public DataTable GetInYuZhi(string Where)
        {
            // The Where text is forwarded verbatim.
            return dal.GetInYuZhi(Where);
        }
        /// <summary>
        /// 更新预收费车辆
        /// </summary>
        /// <param name="CardType"></param>
        /// <returns></returns>
        public void UpdateInYuZhi(string CardNo, string CardType, string CPH, DateTime InTime)
        {
            // Void, so no result reaches the caller; the four values are forwarded in order.
            dal.UpdateInYuZhi(CardNo, CardType, CPH, InTime);
        }
        /// <summary>
        /// 非免费访客卡车辆中途插入查询车场异常表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddYiChang(AdmissionModel model)
        {
            // Forwards the caller's own AdmissionModel instance and returns the DAL's int.
            return dal.AddYiChang(model);
        }
        /// <summary>
        /// 删除异常车辆记录
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public int DeleteYiChang(string CardNO)
        {
            // Deletes by card number only.
            return dal.DeleteYiChang(CardNO);
        }
        /// <summary>
        /// 异常进出退回卡
        /// </summary>
        /// <returns></returns>
        public int UpdateYiChang(string CardNO)
        {
            // Takes only the card number; the change made is fixed by the DAL.
            return dal.UpdateYiChang(CardNO);
        }
        /// <summary>
        /// IC卡出场
        /// </summary>
        /// <returns></returns>
        public int ICUpdateTemp(string strCardColor, string CarXinHao, string CardNO)
        {
            // Forwards three strings in order: strCardColor, CarXinHao, then CardNO.
            return dal.ICUpdateTemp(strCardColor, CarXinHao, CardNO);
        }
        /// <summary>
        /// 身份证出场
        /// </summary>
        /// <returns></returns>
        public int IDUpdateTemp(string CarType, string CPH, string strCardColor, string CarXinHao, string CardNO)
        {
            // Takes CarType and CPH ahead of the same three strings that ICUpdateTemp takes.
            return dal.IDUpdateTemp(CarType, CPH, strCardColor, CarXinHao, CardNO);
        }
        /// <summary>
        /// 防止多次打开，如果为0，那么打开软件，如果大于1，那么直接退出软件
        /// </summary>
        /// <returns></returns>
        public List<int> GetPrinCount(DateTime Start)
        {
            // Returns the DAL's List<int> for the given start time. The rule in the summary about
            // 0 and larger values is applied by callers, not here.
            return dal.GetPrinCount(Start);
        }
        /// <summary>
        /// 读取入口系统配置
        /// </summary>
        /// <returns></returns>
        public DataTable GetInGate(string where)
        {
            // The where text is forwarded verbatim.
            return dal.GetInGate(where);
        }
        /// <summary>
        /// 读取出口系统配置
        /// </summary>
        /// <returns></returns>
        public DataTable GetOutGate(string where)
        {
            // Same pattern as GetInGate, but reaches the outgoing-gate read.
            return dal.GetOutGate(where);
        }
        /// <summary>
        /// 删除进場筆數
        /// </summary>
        /// <returns></returns>
        public int DeleteIn(DateTime StartTime, DateTime EndTime)
        {
            // Forwards both times; no check is made that StartTime comes before EndTime.
            return dal.DeleteIn(StartTime, EndTime);
        }
        /// <summary>
        /// 删除出場筆數
        /// </summary>
        /// <returns></returns>
        public int DeleteOut(DateTime StartTime, DateTime EndTime)
        {
            // Same as DeleteIn: both times are forwarded without an order check.
            return dal.DeleteOut(StartTime, EndTime);
        }
        /// <summary>
        /// 备份出口流水两个月前的记录到库外 (查询转移数据)
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public int OutCount()
        {
            // Takes no arguments, even though the summary names OutTime.
            return dal.OutCount();
        }
        /// <summary>
        /// 备份出口流水记录
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public int OutFile(DateTime OutTime)
        {
            // OutTime is forwarded unchanged.
            return dal.OutFile(OutTime);
        }
        /// <summary>
        /// 移动一个月前的数据并删除原图片文
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public int DeleteFile(DateTime OutTime)
        {
            // Forwards OutTime and returns the DAL's int.
            return dal.DeleteFile(OutTime);
        }
        /// <summary>
        /// 删除出入记录
        /// </summary>
        /// <param name="CardNo"></param>
        /// <param name="BigSmall"></param>
        /// <returns></returns>
        public int DeleteInOut(string CardNo, string BigSmall, string QRCode = "")
        {
            // QRCode defaults to an empty string. BigSmall is a string here, unlike the int
            // BigSmall taken by UpdateOut or SelectComeGet.
            return dal.DeleteInOut(CardNo, BigSmall, QRCode);
        }
        //剩余车位
        public int AddSurplusCar(MYSurplusCarScreen model)
        {
            // Forwards the caller's model instance.
            return dal.AddSurplusCar(model);
        }

        public DataTable GetSurplusCar(string PCName, int JiHao)
        {
            // Filters by PC name and JiHao; the parameterless overload below has no filter.
            return dal.GetSurplusCar(PCName, JiHao);
        }

        public DataTable GetSurplusCar()
        {
            // Unfiltered overload.
            return dal.GetSurplusCar();
        }

        public int DeleteSurplusCar(int ID)
        {
            // Deletes by int ID.
            return dal.DeleteSurplusCar(ID);
        }
        //视频监控
        public int VideoAdd(DataTable dt)
        {
            // The whole DataTable is handed over in one call.
            return dal.VideoAdd(dt);
        }

        public int DeleteVideo(string ID)
        {
            // ID is a string here, while MonSelectVideo and SelectVideo take an int.
            return dal.DeleteVideo(ID);
        }

        public int SelectVideoIP(string IP)
        {
            // IP in, the DAL's int out.
            return dal.SelectVideoIP(IP);
        }

        public DataTable SelectVideoAllIP()
        {
            // Parameterless read.
            return dal.SelectVideoAllIP();
        }

        public DataTable MonSelectVideo(int ID)
        {
            // Takes the same int as SelectVideo below, but reaches a different DAL method.
            return dal.MonSelectVideo(ID);
        }

        public DataTable SelectVideo(int ID)
        {
            // Int-ID read, separate from MonSelectVideo.
            return dal.SelectVideo(ID);
        }
        //语音密码
        public int UpdateOutRecords(string CardNO, string CardType, DateTime InDateTime, decimal SFJE, DateTime OutDateTime, string OutName, int Flag, string ZjPic, decimal YSJE, string strSFGateName, string strFreeReason, string strPayType, bool bDZ, string strDZ, bool isAutoClose, decimal deciBanknotePaymentAmount, decimal deciRedEnvelopeChangeAmount, string EtcTransID)
        {
            // Eighteen arguments are forwarded strictly in declared order, mixing strings,
            // decimals, DateTimes, bools and an int. Neighbouring strings such as strSFGateName,
            // strFreeReason and strPayType can be swapped without a compile error, so call sites
            // must follow this order.
            return dal.UpdateOutRecords(CardNO, CardType, InDateTime, SFJE, OutDateTime, OutName, Flag, ZjPic, YSJE, strSFGateName, strFreeReason, strPayType, bDZ, strDZ, isAutoClose, deciBanknotePaymentAmount, deciRedEnvelopeChangeAmount, EtcTransID);
        }

        public DataTable SelectParingPassWord()
        {
            // Parameterless read.
            return dal.SelectParingPassWord();
        }

        public int AddParingPassWord(string PassWord)
        {
            // AddParingPassWord and UpdateParingPassWord both take just the string. Nothing here
            // checks whether a record exists, so callers must choose between them.
            return dal.AddParingPassWord(PassWord);
        }

        public int UpdateParingPassWord(string PassWord)
        {
            // Forwards the string unchanged and returns the DAL's int.
            return dal.UpdateParingPassWord(PassWord);
        }
        //出场语音播放
        /// <summary>
        /// 读取客户级别
        /// </summary>
        /// <returns></returns>
        public DataTable SelectPersonBirthDate()
        {
            // Parameterless overload; the one below filters by card number.
            return dal.SelectPersonBirthDate();
        }
        public DataTable SelectPersonBirthDate(string CardNO)
        {
            // Card-number overload.
            return dal.SelectPersonBirthDate(CardNO);
        }
        /// <summary>
        /// 守候出场时读取
        /// </summary>
        /// <returns></returns>
        public DataTable SelectVioce()
        {
            // Parameterless read.
            return dal.SelectVioce();
        }
        /// <summary>
        /// 守候出场时读取语音数量
        /// </summary>
        /// <param name="CardNO"></param>
        /// <returns></returns>
        public DataTable GetMyVoiceCount(string CardNO)
        {
            // Card number in, DataTable out.
            return dal.GetMyVoiceCount(CardNO);
        }
        /// <summary>
        /// 守候到达
        /// </summary>
        /// <param name="CardNO"></param>
        /// <param name="JiHao"></param>
        /// <returns></returns>
        public DataTable SelectCardNOVoice(string CardNO, int JiHao)
        {
            // Forwards the card number and then JiHao.
            return dal.SelectCardNOVoice(CardNO, JiHao);
        }
        /// <summary>
        /// 超时设置
        /// </summary>
        /// <returns></returns>
        public int UpdateOverTime(int iOverTime, decimal dMoney)
        {
            // iOverTime is an int and dMoney a decimal; both are forwarded without range checks.
            return dal.UpdateOverTime(iOverTime, dMoney);
        }
        /// <summary>
        /// 获取短期月卡是否超时
        /// </summary>
        /// <param name="CardNo"></param>
        /// <param name="iBigSmall"></param>
        /// <returns></returns>
        public DataTable GetOverGateIN(string strCardNO, int iBigSmall)
        {
            // Forwards the card number and iBigSmall.
            return dal.GetOverGateIN(strCardNO, iBigSmall);
        }
        /// <summary>
        /// 超时计费更新信息
        /// </summary>
        /// <param name="CardNo"></param>
        /// <param name="dtIN"></param>
        /// <param name="dSFJE"></param>
        /// <param name="dYSJE"></param>
        /// <param name="dOvertimeSFJE"></param>
        /// <param name="SFOperator"></param>
        /// <returns></returns>
        public int UpdateOverGateIN(string strCardNo, DateTime dtIN, decimal dSFJE, decimal dYSJE, decimal dOvertimeSFJE, string SFOperator)
        {
            // dSFJE, dYSJE and dOvertimeSFJE are adjacent decimals of the same type, so their
            // order at the call site matters.
            return dal.UpdateOverGateIN(strCardNo, dtIN, dSFJE, dYSJE, dOvertimeSFJE, SFOperator);
        }
        /// <summary>
        /// 删除场内记录
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <returns></returns>
        public int DeleteMYCARCOMERECORD(string strCardNO)
        {
            // Single-argument overload; a two-string overload further down also takes an in-time.
            return dal.DeleteMYCARCOMERECORD(strCardNO);
        }
        /// <summary>
        /// 超时照片费放行
        /// </summary>
        /// <param name="strCardNo"></param>
        /// <param name="dtIN"></param>
        /// <param name="dSFJE"></param>
        /// <param name="dYSJE"></param>
        /// <param name="SFOperator"></param>
        /// <param name="strZJ"></param>
        /// <returns></returns>
        public int UpdateOverGateZJ(string strCardNo, DateTime dtIN, decimal dSFJE, decimal dYSJE, string SFOperator, string strZJ, string strFreeReason)
        {
            // Unlike UpdateOverGateIN, this takes no dOvertimeSFJE and adds strZJ and
            // strFreeReason.
            return dal.UpdateOverGateZJ(strCardNo, dtIN, dSFJE, dYSJE, SFOperator, strZJ, strFreeReason);
        }
        /// <summary>
        /// 计费模式短时优惠设置
        /// </summary>
        /// <param name="JiHao"></param>
        /// <param name="strAddress"></param>
        /// <param name="dFavorable"></param>
        /// <param name="strManner"></param>
        public void AddJiHaoDZ(int JiHao, string strAddress, decimal dFavorable, string strManner)
        {
            // Void. The companion GetJiHaoDZCount takes the same three values without JiHao.
            dal.AddJiHaoDZ(JiHao, strAddress, dFavorable, strManner);
        }
        public int GetJiHaoDZCount(string strAddress, decimal dFavorable, string strManner)
        {
            // Takes the same three values as AddJiHaoDZ minus JiHao and returns the DAL's count.
            return dal.GetJiHaoDZCount(strAddress, dFavorable, strManner);
        }

        public DataTable GetJiHaoDZ()
        {
            // Unfiltered overload.
            return dal.GetJiHaoDZ();
        }

        public DataTable GetJiHaoDZ(int JiHao)
        {
            // JiHao overload.
            return dal.GetJiHaoDZ(JiHao);
        }

        public DataTable GetCheckJiHao()
        {
            // Parameterless read.
            return dal.GetCheckJiHao();
        }

        public int ExitJiHaoDZ(int JiHao)
        {
            // Takes JiHao and returns the DAL's int.
            return dal.ExitJiHaoDZ(JiHao);
        }
        public int UpdateJiHaoDZ(int JiHao, string strAddress, decimal dFavorable, string strManner)
        {
            // Same four values as AddJiHaoDZ, but this one returns an int.
            return dal.UpdateJiHaoDZ(JiHao, strAddress, dFavorable, strManner);
        }
        public int DeleteJiHaoDZ(int JiHao)
        {
            // Deletes by JiHao.
            return dal.DeleteJiHaoDZ(JiHao);
        }
        /// <summary>
        /// 人工梳理语音播报
        /// </summary>
        /// <param name="JiHao"></param>
        /// <param name="strInstruct"></param>
        public void AddRecover(int JiHao, string strInstruct, string strFlag)
        {
            // Void; the three values are forwarded in order.
            dal.AddRecover(JiHao, strInstruct, strFlag);
        }

        public DataTable GetRecover(int JiHao)
        {
            // JiHao in, DataTable out.
            return dal.GetRecover(JiHao);
        }
        public DataSet GetVoiceList()
        {
            // Parameterless DataSet read.
            return dal.GetVoiceList();
        }
        public DataSet GetVoiceCardNoSet(int JiHao)
        {
            // Takes the same JiHao as GetVoiceCardNo below, but reaches a different DAL method.
            return dal.GetVoiceCardNoSet(JiHao);
        }
        public DataSet GetVoiceCardNo(int JiHao)
        {
            // JiHao in, DataSet out.
            return dal.GetVoiceCardNo(JiHao);
        }
        /// <summary>
        /// 设置自动识别车牌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddAutoCPHSet(MyAutoCPHSetModel model)
        {
            // Forwards the caller's model instance.
            return dal.AddAutoCPHSet(model);
        }
        public DataTable SelectAutoCPHSet(string strPCName)
        {
            // PC name in, DataTable out.
            return dal.SelectAutoCPHSet(strPCName);
        }
        public DataSet SelectFxCPH(string CPH, int JingDu, string CardType1, string CardType2, string CardType3)
        {
            // Takes JingDu and three card-type strings; SelectComeCPH below takes only two.
            return dal.SelectFxCPH(CPH, JingDu, CardType1, CardType2, CardType3);
        }
        public DataSet SelectFaXingDS(string CPH)
        {
            // Plate in, DataSet out.
            return dal.SelectFaXingDS(CPH);
        }
        public DataSet SelectComeCPH(string CPH, int JingDu, string CardType1, string CardType2)
        {
            // Four-argument lookup; SelectComeCPHLike adds iBigSmall.
            return dal.SelectComeCPH(CPH, JingDu, CardType1, CardType2);
        }
        public DataSet SelectComeCPHLike(string CPH, int JingDu, string CardType1, string CardType2, int iBigSmall)
        {
            // Adds iBigSmall to the SelectComeCPH arguments.
            return dal.SelectComeCPHLike(CPH, JingDu, CardType1, CardType2, iBigSmall);
        }
        public DataTable SelectCarInCPHLike(string CPH, int JingDu, int? iBigSmall = null)
        {
            // iBigSmall is a nullable int that defaults to null, and null is forwarded as is
            // rather than replaced by 0.
            return dal.SelectCarInCPHLike(CPH, JingDu, iBigSmall);
        }
        public DataTable SelectCarIn(string CPH, int BigSmall)
        {
            // Forwards to SelectCarInCPH, a DAL method whose name differs from this wrapper's.
            return dal.SelectCarInCPH(CPH, BigSmall);
        }
        public DataSet SelectComeQRCode(int CarparkNO, int BigSmall, string qrCode)
        {
            // The car park number and BigSmall come before the QR code here.
            return dal.SelectComeQRCode(CarparkNO, BigSmall, qrCode);
        }
        public DataTable SelectComeCPH_Like(string CPH)
        {
            // Plate-only overload; SelectCome_Like below takes filter text instead.
            return dal.SelectComeCPH_Like(CPH);
        }
        public DataTable SelectCome_Like(string strWhere)
        {
            // strWhere is forwarded verbatim.
            return dal.SelectCome_Like(strWhere);
        }
        public DataTable SelectFxCPH_Like(string CPH)
        {
            // SelectFxCPH_Like and SelectFxCPHLike differ only by an underscore and reach separate
            // DAL methods.
            return dal.SelectFxCPH_Like(CPH);
        }
        public DataTable SelectFxCPHLike(string CPH)
        {
            // Reaches the DAL's SelectFxCPHLike, not SelectFxCPH_Like.
            return dal.SelectFxCPHLike(CPH);
        }
        public DataTable SelectComeGet(string CPH, int BigSmall, string QRCode = "")
        {
            // QRCode defaults to an empty string and is forwarded with the plate and BigSmall.
            return dal.SelectComeGet(CPH, BigSmall, QRCode);
        }
        public DataSet GetMyRsXAuto(string MyCardNO, string CardType, int CarparkNO, int BigSmall)
        {
            // Same four arguments as GetOutMyRsX, but reaches GetMyRsXAuto.
            return dal.GetMyRsXAuto(MyCardNO, CardType, CarparkNO, BigSmall);
        }
        /// <summary>
        /// 出口超场次，没有入场直接出场，那么删除相应的出场记录
        /// </summary>
        /// <param name="CarparkNO"></param>
        /// <returns></returns>
        public int DeleteInOutCPH(string CardNo, int iBigSmall)
        {
            // Two-argument overload; the DateTime overload further down narrows the delete by
            // entry time.
            return dal.DeleteInOutCPH(CardNo, iBigSmall);
        }
        public int DeleteInOutCPHTime(string CardNo, int iBigSmall, DateTime dtIn, string QRCode)
        {
            // Adds an entry time and a QR code, neither with a default, so both must be supplied.
            return dal.DeleteInOutCPHTime(CardNo, iBigSmall, dtIn, QRCode);
        }
        public DataTable SelectCome(string CardNO, int TTCBianHao, int BigSmall)
        {
            // TTCBianHao and BigSmall follow the card number.
            return dal.SelectCome(CardNO, TTCBianHao, BigSmall);
        }
        public DataTable SelectFaXing(string CPH)
        {
            // Plate in, DataTable out.
            return dal.SelectFaXing(CPH);
        }
        public int UpdateComerecord(string UpdateCardNO, string CarType, string CPH, string InPic, string CardNO, DateTime InTime)
        {
            // UpdateCardNO and CardNO are both strings, with UpdateCardNO first. Reversing them
            // still compiles but changes the meaning of the call.
            return dal.UpdateComerecord(UpdateCardNO, CarType, CPH, InPic, CardNO, InTime);
        }
        /// <summary>
        /// 入口有车人工扫码进场的时候，场内记录表和出入记录表相应的数据
        /// </summary>
        /// <param name="CPH"></param>
        /// <param name="SFJE"></param>
        /// <param name="inTime"></param>
        /// <param name="OutTime"></param>
        /// <param name="outName"></param>
        /// <param name="bZPGate"></param>
        /// <param name="CardType"></param>
        /// <param name="Memo"></param>
        /// <returns></returns>
        public int DeleteComerecord(string CardNO, DateTime InTime)
        {
            // Takes only the card number and in-time, although the summary lists many more
            // parameters.
            return dal.DeleteComerecord(CardNO, InTime);
        }
        public int UpdateComeCPH(string UpdateCardNO, string CardType, string CarNo, string CPH, string strGateName)
        {
            // Forwards five strings in order: UpdateCardNO, CardType, CarNo, CPH, strGateName.
            return dal.UpdateComeCPH(UpdateCardNO, CardType, CarNo, CPH, strGateName);
        }
        /// <summary>
        /// 权限操作员当天累计金额封顶
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <param name="strCardType"></param>
        /// <param name="strCPH"></param>
        /// <param name="InTime"></param>
        /// <param name="OutTime"></param>
        /// <param name="iPointNum"></param>
        /// <param name="dMoney"></param>
        /// <returns></returns>
        public decimal GetDayMoneyLimit(string strCardNO, string strCardType, string strCPH, DateTime InTime, DateTime OutTime, int iPointNum, decimal dMoney, int iType)
        {
            // Forwards eight arguments; the decimal is the DAL's result and is not capped or
            // rounded here.
            return dal.GetDayMoneyLimit(strCardNO, strCardType, strCPH, InTime, OutTime, iPointNum, dMoney, iType);
        }
        /// <summary>
        /// 未有车牌进场记录
        /// </summary>
        /// <param name="strInRecordNO"></param>
        /// <param name="strInGate"></param>
        /// <returns></returns>
        public int AddNoCPH(DateTime dt, string inPic, string strInGate)
        {
            // Takes the DateTime first, then the image path and the gate name.
            return dal.AddNoCPH(dt, inPic, strInGate);
        }

        public DataTable GetNoCPH()
        {
            // Parameterless read.
            return dal.GetNoCPH();
        }

        public int DeleteNoCPH(int ID)
        {
            // Deletes by int ID.
            return dal.DeleteNoCPH(ID);
        }
        /// <summary>
        /// 常规卡出口处理
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <returns></returns>
        public void AddMYCARGOOUTRECORD(OutNameModel model)
        {
            // Void, so no failure is reported to the caller through a return value.
            dal.AddMYCARGOOUTRECORD(model);
        }
        /// <summary>
        /// 进口复高清查找
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <param name="strCPH"></param>
        /// <param name="inDate"></param>
        /// <param name="modulus"></param>
        /// <param name="isWriteBack"></param>
        /// <returns></returns>
        public int RstInGateRetrography(string strCardNO, string strCPH, DateTime inDate, int modulus, bool isWriteBack = true)
        {
            // isWriteBack defaults to true, so callers must pass false explicitly to change it;
            // modulus is forwarded without checks.
            return dal.RstInGateRetrography(strCardNO, strCPH, inDate, modulus, isWriteBack);
        }
        /// <summary>
        /// 免费车牌添加
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <param name="strCPH"></param>
        /// <param name="inDate"></param>
        /// <param name="modulus"></param>
        /// <param name="isWriteBack"></param>
        /// <returns></returns>
        public int AddFreCPH(string strCPH)
        {
            // Plate in, the DAL's int out.
            return dal.AddFreCPH(strCPH);
        }

        public DataTable GetFreCPH()
        {
            // The parameterless overload returns a DataTable while the string overload returns an
            // int, so the return type changes with the argument list.
            return dal.GetFreCPH();
        }

        public int GetFreCPH(string strCPH)
        {
            // Plate overload returning an int.
            return dal.GetFreCPH(strCPH);
        }

        public int DeleteFreCPH(string strCPH)
        {
            // Deletes by plate.
            return dal.DeleteFreCPH(strCPH);
        }
        /// <summary>
        /// 添加离线待上传的数据
        /// </summary>
        /// <param name="strCardNo"></param>
        /// <param name="strCPHCardNo"></param>
        /// <param name="iFlag"></param>
        /// <returns></returns>
        public int AddOffLine(string strCardNo, string strCPHCardNo, int iFlag)
        {
            // Forwards two strings and then the int iFlag, in order.
            return dal.AddOffLine(strCardNo, strCPHCardNo, iFlag);
        }
        /// <summary>
        /// 添加车辆黑名单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddMYBlacklist(MYBlacklist model)
        {
            // Forwards the caller's model instance and returns the DAL's int.
            return dal.AddMYBlacklist(model);
        }

        public bool DeleteMYBlacklist(int ID)
        {
            // Takes an int ID and returns a bool, while AddMYBlacklist returns an int.
            return dal.DeleteMYBlacklist(ID);
        }

        public DataTable SelectBlacklist(string strCPH)
        {
            // Plate overload.
            return dal.SelectBlacklist(strCPH);
        }

        public DataTable SelectBlacklist()
        {
            // Unfiltered overload.
            return dal.SelectBlacklist();
        }

        public bool UpdateMYBlacklist(int ID)
        {
            // Takes the int ID and returns the DAL's bool.
            return dal.UpdateMYBlacklist(ID);
        }
        /// <summary>
        /// 判断出场记录是否存在流水记录
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <returns></returns>
        public int SelectOutCard(string strCardNO)
        {
            // Card number in, the DAL's int out.
            return dal.SelectOutCard(strCardNO);
        }
        /// <summary>
        /// 读取发行表月卡信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetVzMoth()
        {
            // Parameterless read.
            return dal.GetVzMoth();
        }
        /// <summary>
        /// 判断操作员相同操作金额之内是否超出次数
        /// </summary>
        public DataTable GetComeCount(string UserNO, string strCPH, bool bFZDCW = false, int iBigSmall = 0)
        {
            // bFZDCW defaults to false and iBigSmall to 0; on a two-argument call both defaults
            // are still sent to the DAL.
            return dal.GetComeCount(UserNO, strCPH, bFZDCW, iBigSmall);
        }
        /// <summary>
        /// 返回某个车辆的同行人车牌
        /// </summary>
        /// <param name="UserNO"></param>
        /// <returns></returns>
        public int GetPersonCount(string UserNO)
        {
            // UserNO in, the DAL's int out.
            return dal.GetPersonCount(UserNO);
        }

        public DataTable GetInMoth(string CardNO)
        {
            // Card number in, DataTable out.
            return dal.GetInMoth(CardNO);
        }
        /// <summary>
        /// 更新车辆流水记录（发行表）
        /// </summary>
        /// <param name="dSFJE"></param>
        /// <param name="strCardNO"></param>
        /// <param name="strGate"></param>
        /// <param name="iFlag"></param>
        /// <param name="strY"></param>
        /// <returns></returns>
        public int UpdateCORDMEMORY(decimal dSFJE, string strCardNO, string strGate, int iFlag, string strY, string sOutTime)
        {
            // Takes the decimal amount first, then strings with an int among them. sOutTime is a
            // string, so its format is up to the caller.
            return dal.UpdateCORDMEMORY(dSFJE, strCardNO, strGate, iFlag, strY, sOutTime);
        }

        public int UpdateCORDMEMORYInTime(string strCardNO, string strGate, string strY)
        {
            // Takes three strings with no amount or out time.
            return dal.UpdateCORDMEMORYInTime(strCardNO, strGate, strY);
        }
        /// <summary>
        /// 读取进口无牌车
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetInNoCPH(string where)
        {
            // The where text is forwarded verbatim.
            return dal.GetInNoCPH(where);
        }
        /// <summary>
        /// 自动识别车牌纠正
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddAutoCPHDZSet(MYZBPARKSetModel model)
        {
            // Forwards the caller's model instance.
            return dal.AddAutoCPHDZSet(model);
        }

        public int DeleteAutoCPHDZSet(string strPCName)
        {
            // Deletes by PC name.
            return dal.DeleteAutoCPHDZSet(strPCName);
        }

        public DataSet GetAutoCPHDZSet(string strWhere)
        {
            // strWhere is forwarded verbatim.
            return dal.GetAutoCPHDZSet(strWhere);
        }
        /// <summary>
        /// 识别车牌纠正
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddAutoCPHDZ(MYZBPARKAutoCPHModel model)
        {
            // Forwards the caller's model instance.
            return dal.AddAutoCPHDZ(model);
        }

        public bool DeleteAutoCPHDZ(int ID)
        {
            // Takes an int ID and returns a bool.
            return dal.DeleteAutoCPHDZ(ID);
        }

        public DataSet GetAutoCPHDZ(string strWhere)
        {
            // strWhere is forwarded verbatim.
            return dal.GetAutoCPHDZ(strWhere);
        }

        public bool UpdateAutoCPHDZ(bool bEnable, string strCPH)
        {
            // The (bool, string) overload. The (string, int) overload below is chosen when a plate
            // and an int are passed, so the argument types alone pick the DAL method.
            return dal.UpdateAutoCPHDZ(bEnable, strCPH);
        }

        public bool UpdateAutoCPHDZ(string strCPH, int ID)
        {
            // The (string, int) overload: the plate first, then the ID.
            return dal.UpdateAutoCPHDZ(strCPH, ID);
        }

        /// <summary>
        /// 读取云中心收费车辆进场记录
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public DataTable GetCentraCharge(string CPH, string where)
        {
            // The plate and the where text are forwarded separately.
            return dal.GetCentraCharge(CPH, where);
        }
        /// <summary>
        /// 收费后上传到中心收费表
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public bool AddCentralCharge(OutNameModel model)
        {
            // Returns a bool, unlike the int results of AddOutName, which takes the same model
            // type.
            return dal.AddCentralCharge(model);
        }
        /// <summary>
        /// 更新中心收费出场
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public bool UpdateCentralCharge(string strCardNO, DateTime dtIn)
        {
            // Forwards the card number and entry time and returns the DAL's bool.
            return dal.UpdateCentralCharge(strCardNO, dtIn);
        }
        /// <summary>
        /// 收费后上传到中心收费表也更新进场
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public DataTable GetCentralCharge(string strCPH)
        {
            // Plate in, DataTable out.
            return dal.GetCentralCharge(strCPH);
        }
        /// <summary>
        /// 收费后，异常情况下，没有到达的车辆，要上传到中心收费表库
        /// </summary>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public DataTable GetNoCentralCharge(string strCPH)
        {
            // Same plate input as GetCentralCharge, but reaches a different DAL query.
            return dal.GetNoCentralCharge(strCPH);
        }
        /// <summary>
        /// 中心已收费的车辆，断网后，车辆离场数量
        /// </summary>
        /// <param name="CPH"></param>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        public int GetOffLineOut(string CPH, DateTime dtIn)
        {
            // Forwards the plate and entry time and returns the DAL's int count.
            return dal.GetOffLineOut(CPH, dtIn);
        }
        /// <summary>
        /// 入口已经写入出口数据表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateIn(AdmissionModel model)
        {
            // The AdmissionModel overload of UpdateIn, picked over the OutNameModel version by
            // argument type.
            return dal.UpdateIn(model);
        }
        /// <summary>
        /// 出口超场次，没有入场直接出场，那么删除相应的出场记录
        /// </summary>
        /// <param name="CarparkNO"></param>
        /// <returns></returns>
        public int DeleteInOutCPH(string CardNo, int iBigSmall, DateTime dtIn)
        {
            // DateTime overload of DeleteInOutCPH.
            return dal.DeleteInOutCPH(CardNo, iBigSmall, dtIn);
        }

        public int UpdateInOut(OutNameModel model)
        {
            // Forwards the caller's model instance.
            return dal.UpdateInOut(model);
        }

        public DataSet GetChannelOffLineSet(string sPCName, int K)
        {
            // Adds K to the PC-name lookup.
            return dal.GetChannelOffLineSet(sPCName, K);
        }
        public DataSet GetChannelOffLineSet(string sPCName)
        {
            // PC-name-only overload.
            return dal.GetChannelOffLineSet(sPCName);
        }

        public int GetInOutCPHCount(string CardNo, int iBigSmall, DateTime dtIn)
        {
            // Forwards the card number, iBigSmall and entry time.
            return dal.GetInOutCPHCount(CardNo, iBigSmall, dtIn);
        }
        public int GetOutCPHCount(string CardNo, int iBigSmall, DateTime dtIn)
        {
            // Same three arguments as GetInOutCPHCount, but reaches a separate DAL method.
            return dal.GetOutCPHCount(CardNo, iBigSmall, dtIn);
        }
        /// <summary>
        /// 自动识别纠正给出场记录车牌纠正
        /// </summary>
        /// <param name="CardNo"></param>
        /// <param name="iBigSmall"></param>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        public DataTable GetCPHDZInGate(string strCPH)
        {
            // Takes only the plate, although the summary lists other parameters.
            return dal.GetCPHDZInGate(strCPH);
        }
        public int UpdateAutoOutGateClose(string strCardNO, DateTime dtInTime, DateTime dtOutTime)
        {
            // Forwards the card number and both times; no check is made that dtOutTime follows
            // dtInTime.
            return dal.UpdateAutoOutGateClose(strCardNO, dtInTime, dtOutTime);
        }

        /// <summary>
        /// 更新IC卡发行日期
        /// </summary>
        /// <param name="CarNo"></param>
        /// <param name="dtTime"></param>
        /// <returns></returns>
        public int UpdateICFaXingDate(string CarNo)
        {
            // Only the plate is passed, although the summary mentions a time; no time is sent from
            // this layer.
            return dal.UpdateICFaXingDate(CarNo);
        }

        /// <summary>
        /// 得到交接班信息
        /// </summary>
        /// <param name="opterCard"></param>
        /// <param name="workDatetime"></param>
        /// <returns></returns>
        public List<decimal> GetHuanBan(string JiaoWorkCard, string JieWorkName, string GoWorkTime, string AfterWorkTime, string ParkNO)
        {
            // Forwards five strings, both work times and ParkNO included; the List<decimal> is
            // returned as the DAL builds it.
            return dal.GetHuanBan(JiaoWorkCard, JieWorkName, GoWorkTime, AfterWorkTime,ParkNO);
        }
        /// <summary>
        /// 批量导入数据到交接班表
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public int InsertData(DataTable de)
        {
            // The whole DataTable is handed over in one call.
            return dal.InsertData(de);
        }
        /// <summary>
        /// 增加交接班打印信息到交接班表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddCloudWorkHandoverRecord(WorkHandover model)
        {
            // Forwards the caller's model instance.
            return dal.AddCloudWorkHandoverRecord(model);
        }



        /// <summary>
        /// 添加节假日
        /// </summary>
        /// <param name="dtHoliday"></param>
        /// <param name="strType"></param>
        public void AddHoliday(DateTime dtHoliday, string strType)
        {
            // Void; the date and type go through unchanged.
            dal.AddHoliday(dtHoliday, strType);
        }

        /// <summary>
        /// 删除节假日
        /// </summary>
        /// <param name="dtHoliday"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public int DeleteHoliday(DateTime dtHoliday, string strType)
        {
           // Takes the same pair as AddHoliday, but returns an int where AddHoliday returns
           // nothing.
           return dal.DeleteHoliday(dtHoliday,strType);
        }

        /// <summary>
        /// 查询节假日
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public DataTable GetHoliday(string strType)
        {
            // Type string in, DataTable out.
            return dal.GetHoliday(strType);
        }

        /// <summary>
        /// 查询是否该日期时节假日
        /// </summary>
        /// <param name="dDate"></param>
        /// <returns></returns>
        public int IsHoliday(DateTime dDate)
        {
            // Returns an int rather than a bool, and callers interpret it.
            return dal.IsHoliday(dDate);
        }


        /// <summary>
        /// 添加免费车牌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public long AddFreeCPH(MyFreeModel model)
        {
            // Returns a long, which matches the long ID that DeleteFreeCPH takes.
            return dal.AddFreeCPH(model);
        }

        /// <summary>
        /// 查询免费车牌进场表
        /// </summary>
        /// <returns></returns>
        public DataTable GetFreeInGate()
        {
            // Parameterless overload; the plate overload appears further down.
            return dal.GetFreeInGate();
        }

        /// <summary>
        /// 查询新免费车牌表所有数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetFreeAll()
        {
            // Always passes a fixed 0 to the DAL's GetFreeAll. The one-argument GetFreeAll of this
            // class takes a plate string instead, so no other number can reach the DAL through
            // this layer.
            return dal.GetFreeAll(0);
        }

        /// <summary>
        /// 根据车牌查询免费车牌进场表
        /// </summary>
        /// <param name="strCPH"></param>
        /// <param name="sInTime"></param>
        /// <param name="sOutTime"></param>
        /// <returns></returns>
        public DataTable GetFreeCPH(string strCPH, string sInTime, string sOutTime)
        {
            // Both times are strings here, not DateTimes.
            return dal.GetFreeCPH(strCPH, sInTime, sOutTime);
        }

        /// <summary>
        /// 根据sql查询免费车表
        /// </summary>
        /// <param name="sWhere"></param>
        /// <returns></returns>
        public DataTable GetFreeAllWhere(string sWhere)
        {
            // sWhere is forwarded verbatim.
            return dal.GetFreeAllWhere(sWhere);
        }

        /// <summary>
        /// 根据车牌查询免费车车牌最晚插入时间
        /// </summary>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public DataTable GetFreeCPHEndTime(string strCPH)
        {
            // Plate in, DataTable out.
            return dal.GetFreeCPHEndTime(strCPH);
        }

        /// <summary>
        /// 修改免费车牌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateFreeCPH(MyFreeModel model)
        {
            // Forwards the caller's model instance and returns a bool.
            return dal.UpdateFreeCPH(model);
        }

        /// <summary>
        /// 删除免费车牌
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteFreeCPH(long ID)
        {
            // Takes a long ID, matching what AddFreeCPH returns.
            return dal.DeleteFreeCPH(ID);
        }

        /// <summary>
        /// 根据车牌查询查询新免费卡以及对应进场时间
        /// </summary>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public DataTable GetFreeAll(string strCPH)
        {
            // Plate overload of GetFreeAll.
            return dal.GetFreeAll(strCPH);
        }

        /// <summary>
        /// 根据车牌查询免费车进场时间
        /// </summary>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public DataTable GetFreeInGate(string strCPH)
        {
            // Plate overload of GetFreeInGate.
            return dal.GetFreeInGate(strCPH);
        }

        /// <summary>
        /// 查询是否免费车牌
        /// </summary>
        /// <param name="strCPH"></param>
        /// <returns></returns>
        public DataTable GetFreeAllIs(string strCPH)
        {
            // Plate in, DataTable out; callers read the answer from the rows.
            return dal.GetFreeAllIs(strCPH);
        }

        /// <summary>
        /// 免费更新进场记录表备注
        /// </summary>
        /// <param name="Free"></param>
        /// <param name="CardNO"></param>
        /// <param name="CarparkNO"></param>
        /// <param name="inTime"></param>
        /// <returns></returns>
        public int UpdateInGate(string Free, string CardNO, int CarparkNO, DateTime inTime)
        {
          // Takes Free first, then the card, car park number and entry time.
          return dal.UpdateInGate(Free,CardNO,CarparkNO,inTime);
        }


        #region  扫码支付

        /// <summary>
        /// 添加扫码支付数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddScanCodePay(MyScanCodePay model)
        {
            // Returns a bool, while UpdateScanCodePay returns an int.
            return dal.AddScanCodePay(model);
        }

        /// <summary>
        /// 更新扫码支付数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateScanCodePay(MyScanCodePay model)
        {
            // Model overload; the two-string overload below updates by strTemp5 instead.
            return dal.UpdateScanCodePay(model);
        }

        /// <summary>
        /// 更新收银支付标记根据条码
        /// </summary>
        /// <param name="bSMPaymentOrderFlag"></param>
        /// <param name="strTemp5"></param>
        /// <returns></returns>
        public  int UpdateScanCodePay(string bSMPaymentOrderFlag, string strTemp5)
        {
            // bSMPaymentOrderFlag is a string, not a bool, despite its prefix.
            return dal.UpdateScanCodePay(bSMPaymentOrderFlag,strTemp5);
        }
        /// <summary>
        /// 更新付款码标记
        /// </summary>
        /// <param name="strTemp5"></param>
        /// <returns></returns>
        public int UpdateScanCodePayStrTemp5(string strTemp5)
        {
            // Takes only strTemp5; what is updated is fixed by the DAL.
            return dal.UpdateScanCodePayStrTemp5(strTemp5);
        }
        /// <summary>
        /// 查询扫码支付数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetScanCodePay()
        {
            // Parameterless read.
            return dal.GetScanCodePay();
        }
        #region 特殊车牌操作
        /// <summary>
        /// 查询特殊车牌列表数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecialCPHList()
        {
            // Parameterless read.
            return dal.GetSpecialCPHList();
        }

        /// <summary>
        /// 添加允许出入的特殊车牌
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="sValue1"></param>
        /// <param name="sValue2"></param>
        /// <param name="sShow"></param>
        /// <returns></returns>
        public int AddSpecialCPH(int iType, string sValue1, string sValue2, string sShow)
        {
            // Forwards iType, then the two value strings, then the display string.
            return dal.AddSpecialCPH(iType, sValue1, sValue2, sShow);
        }

        /// <summary>
        /// 删除列表里面特殊车牌
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public int DelSpecialCPH(int iID)
        {
            // Deletes by int ID.
            return dal.DelSpecialCPH(iID);
        }
        /// <summary>
        /// 根据车牌查询特殊车牌表
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public DataTable SelectSpecialCPH(int iType,string CPH)
        {
            // Forwards iType and then the plate.
            return dal.SelectSpecialCPH(iType, CPH);
        }

        /// <summary>
        /// 查询特殊车禁止使用车牌特殊车牌，省份简称车牌包含数据
        /// </summary>
        /// <param name="sCPH"></param>
        /// <returns></returns>
        public string SearchSpecialCPH(string sCPH)
        {
            // Returns the DAL's string; nothing is substituted here when no match exists.
            return dal.SearchSpecialCPH(sCPH);
        }

        /// <summary>
        /// 更新岗亭IP地址
        /// </summary>
        /// <param name="iCtrlNumber"></param>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public int UpdateGateIP(int iCtrlNumber,string strIP)
        {
            // Forwards the control number and the IP string; the IP text is not parsed.
            return dal.UpdateGateIP(iCtrlNumber, strIP);
        }


        #endregion
        #endregion


        /// <summary>
        /// 出口超场次，没有入场直接出场，那么删除相应的出场记录
        /// </summary>
        /// <param name="CarparkNO"></param>
        /// <returns></returns>
        public int GetOutCPHMinutesCount(string CardNo, int iBigSmall, DateTime dtOut)
        {
            // Uses an out time where GetOutCPHCount uses an entry time.
            return dal.GetOutCPHMinutesCount(CardNo, iBigSmall, dtOut);
        }
        //记录临停变更情况
        public int AddTempChange(MYAutoTempChange model)
        {
            // Forwards the caller's model instance.
            return dal.AddTempChange(model);
        }
        //删除出口流水
        public int DeleteMYCARGOOUTRECORD(string strCardNO, string sInTime, string sOutTime)
        {
            // Takes both times as strings and returns the DAL's int.
            return dal.DeleteMYCARGOOUTRECORD(strCardNO, sInTime, sOutTime);
        }
        //删除场内记录
        public int DeleteMYCARCOMERECORD(string strCardNO, string sInTime)
        {
            // Two-string overload of DeleteMYCARCOMERECORD that adds an in-time.
            return dal.DeleteMYCARCOMERECORD(strCardNO, sInTime);
        }
        /// <summary>
        /// redis自动剔除计时车辆入场时间
        /// </summary>
        /// <param name="strCPH"></param>
        /// <param name="dtIn"></param>
        public void GetBISIn(string strCPH, DateTime dtIn, ref int iStopMinutes, string strCardType)
        {
            // iStopMinutes is passed by ref, so the DAL's write goes straight to the caller's
            // variable. It must be assigned before the call and keeps that value if the DAL leaves
            // it unchanged.
            dal.GetBISIn(strCPH, dtIn, ref iStopMinutes, strCardType);
        }
        /// <summary>
        /// 多出没有入场时，多个卡对应一辆车，而且是计次卡，处理多出的卡
        /// </summary>
        /// <param name="sCardNO"></param>
        /// <param name="sCPH"></param>
        /// <param name="sInTime"></param>
        /// <param name="sOutTime"></param>
        /// <param name="iFlag"></param>
        /// <returns></returns>
        public int MultiCW_Handle(string sCardNO, string sCPH, string sInTime, string sOutTime, int iFlag)
        {
            // Forwards strings for the card, plate and both times, plus the int iFlag.
            return dal.MultiCW_Handle(sCardNO, sCPH, sInTime, sOutTime, iFlag);
        }

        #region 支付宝生成key

        public int AddZFBKeySet(string strpublic_key, string strprivate_key)
        {
            // Both key strings are forwarded unchanged, public first and private second; this
            // layer keeps no copy of them.
            return dal.AddZFBKeySet(strpublic_key,strprivate_key);
        }

        public DataTable GetZFBKeySet()
        {
            // Parameterless read.
            return dal.GetZFBKeySet();
        }
        #endregion

        #region 查询出口当前记录的在场金额
        /// <summary>
        /// 查询出口当前记录的在场金额和收费类型
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <param name="dSFJE"></param>
        /// <param name="strSFType"></param>
        public void GetOutStatistics(string strCardNO, ref double dSFJE, ref string strSFType)
        {
            // dSFJE, a double rather than a decimal, and strSFType are passed by ref, so the DAL's
            // values end up in the caller's variables after the call.
            dal.GetOutStatistics(strCardNO,ref dSFJE, ref strSFType);
        }
        #endregion

        #region 停近场监管

        /// <summary>
        /// 查询对讲通道
        /// </summary>
        /// <param name="iType"></param>
        /// <returns></returns>
        public DataTable GetIntercomGate(int iType)
        {
            // iType in, DataTable out.
            return dal.GetIntercomGate(iType);
        }

        /// <summary>
        /// 查询收银主机蓝牙对讲IP地址
        /// </summary>
        /// <param name="iType"></param>
        /// <returns></returns>
        public DataTable GetIntercom(int iType)
        {
            // The int overload returns a DataTable; the string overloads below each return a
            // single string.
            return dal.GetIntercom(iType);
        }

        /// <summary>
        /// 根据IP地址查询收银主机蓝牙对讲IP地址
        /// </summary>
        /// <param name="strIP"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public string GetIntercom(string strIP, int iType)
        {
            // Takes an IP plus a type; the one-argument overload below has no type and reaches
            // another DAL method.
            return dal.GetIntercom(strIP, iType);
        }

        /// <summary>
        /// 根据IP地址查询收银主机蓝牙对讲IP地址
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public string GetIntercom(string strIP)
        {
            // IP-only overload.
            return dal.GetIntercom(strIP);
        }

        /// <summary>
        /// 根据IP地址查询收银主机蓝牙对讲IP地址
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public string GetIntercomVideo(string strIP)
        {
            // Takes the same IP input as GetIntercom(string), but reaches GetIntercomVideo.
            return dal.GetIntercomVideo(strIP);
        }

        #endregion
        #region  ==========智慧停车项目==========

        /// <summary>
        /// 智慧停车参数获取
        /// </summary>
        /// <param name="ParamName"></param>
        /// <returns></returns>
        public static string Getzh_SystemParameterValue(string ParamName)
        {
            // Static, so it can be called without creating a ParkingSetBLL. That works only
            // because dal is static too, and the first such call triggers the field's creation if
            // nothing else has.
            return dal.Getzh_SystemParameterValue(ParamName);
        }

        /// <summary>
        /// 智慧停车参数设置
        /// </summary>
        /// <param name="ParamName"></param>
        /// <param name="ParamValue"></param>
        /// <returns></returns>
        public static int Setzh_SystemParameterValue(string ParamName, string ParamValue)
        {
            // Static setter paired with Getzh_SystemParameterValue; the name and value go through
            // unchanged and the DAL's int is returned.
            return dal.Setzh_SystemParameterValue(ParamName, ParamValue);
        }
        

        /// <summary>
        /// 定时自动删除数据
        /// </summary>
        /// <returns></returns>
        public int AutoDeleteRecords()
        {
            // Parameterless; what gets deleted is decided entirely by the DAL.
            return dal.AutoDeleteRecords();
        }

        /// <summary>
        /// 得到交接班信息(武汉车场)
        /// </summary>
        /// <param name="opterCard"></param>
        /// <param name="workDatetime"></param>
        /// <returns></returns>
        public SqlParameter[] GetLoadCar_CW(string opterCard, DateTime workDatetime)
        {
            // Same inputs as GetLoadCar, returning a SqlParameter array from GetLoadCar_CW.
            return dal.GetLoadCar_CW(opterCard, workDatetime);
        }

        /// <summary>
        /// 得到交接班信息(武汉车场)
        /// </summary>
        /// <param name="opterCard"></param>
        /// <param name="workDatetime"></param>
        /// <returns></returns>
        public SqlParameter[] GetLoadCar_MONEY(string opterCard, DateTime workDatetime)
        {
            // Same inputs as GetLoadCar_CW, but reaches GetLoadCar_MONEY.
            return dal.GetLoadCar_MONEY(opterCard, workDatetime);
        }

        #endregion

        /// <summary>
        /// 对讲新增
        /// </summary>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        /// <param name="iType"></param>
        public bool GetIsDevice(string strDevice,int iType)
        {
            // Forwards the device string and type and returns the DAL's bool as given.
            return dal.GetIsDevice(strDevice, iType);
        }
        public bool GetIsCtrlNumber(int iJiHao, int iType)
        {
            // Forwards the JiHao number and type and returns the DAL's bool.
            return dal.GetIsCtrlNumber(iJiHao, iType);
        }

        public int AddIntercom(int iJiHao, string strIP, int iType, string strSerialNumber, string strChannelIP)
        {
            // Takes the int JiHao, an IP, the int type, a serial number and a channel IP. strIP
            // and strChannelIP are both strings, so swapping them still compiles.
            return dal.AddIntercom(iJiHao, strIP, iType, strSerialNumber, strChannelIP);
        }

        public int DeleteMyIntercom(string sJiHao, int iType)
        {
            // JiHao is a string here although AddIntercom takes it as an int, so callers must
            // convert before deleting.
            return dal.DeleteMyIntercom(sJiHao, iType);
        }

        #region 现金缴缴费纸质钞票缴费
        /// <summary>
        /// 新增出口纸钞记录数据
        /// </summary>
        public int AddBanknotePaymenCache(string strHandleID, decimal CacheMoney, decimal PayMoney, string strUpdateTime, string strRemarks, string strInTime, int iNormalEndOrder, string strCardNo, string strOrderNo, string strCacheMoneyList)
        {
            // Ten arguments mixing two decimals, one int and seven strings are forwarded in
            // declared order. strUpdateTime and strInTime are strings, so their formats are set by
            // the caller.
            return dal.AddBanknotePaymenCache(strHandleID,CacheMoney,PayMoney,strUpdateTime,strRemarks,strInTime,iNormalEndOrder,strCardNo,strOrderNo,strCacheMoneyList);
        }

        /// <summary>
        /// 更新出口纸钞记录数据
        /// </summary>
        public int UpdateBanknotePaymenCache(int iNormalEndOrder, string strHandleID, string strOrderNo)
        {
            // Forwards iNormalEndOrder, the handle id and the order number, in that order.
            return dal.UpdateBanknotePaymenCache(iNormalEndOrder, strHandleID, strOrderNo);
        }

        /// <summary>
        /// 出口纸钞记录数据
        /// </summary>
        public DataTable GetBanknotePaymenCache(string strOrderNo, int iNormalEndOrder)
        {
            // Filters by order number and iNormalEndOrder.
            return dal.GetBanknotePaymenCache(strOrderNo, iNormalEndOrder);
        }
        #endregion


        #region 多分屏
        /// <summary>
        /// 获取数据库全部通道
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllChannelsByMultiScreen()
        {
            // Parameterless read.
            return dal.GetAllChannelsByMultiScreen();
        }
        /// <summary>
        /// 更新摄像机到表 多分屏
        /// </summary>
        /// <param name="strList">摄像机索引集合</param>
        /// <returns>成功或失败，不受表没有摄像机限制</returns>
        public bool UpdateChannelsByMultiScreen(List<string> strList)
        {
            // The caller's list object is handed over; this layer does not copy it.
            return dal.UpdateChannelsByMultiScreen(strList);
        }
        #endregion


        #region 监控软件服务
        /// <summary>
        /// 获取存在的监控服务
        /// </summary>
        /// <returns></returns>
        public string GetExistMonitoringServiceName()
        {
            // Returns the DAL's string unchanged.
            return dal.GetExistMonitoringServiceName();
        }
        /// <summary>
        /// 更新监控服务状态
        /// </summary>
        /// <returns></returns>
        public int UpdateMonitoringServiceSet(bool bOk)
        {
            // Forwards the bool and returns the DAL's int.
            return dal.UpdateMonitoringServiceSet(bOk);
        }
        #endregion 监控软件服务




        #region 业务逻辑方法

        #region SDK岗亭对讲告知监控中心改变相应的平台

        /// <summary>
        /// 通过岗亭对讲平台键查找对应的平台编号，找不到则返回空字符串
        /// </summary>
        /// <param name="iCtrlID"></param>
        /// <returns></returns>
        public string SelectTalkbackKey(int iCtrlID)
        {
            // Returns the DAL's string unchanged; no fallback value is substituted here.
            return dal.SelectTalkbackKey(iCtrlID);
        }
        #endregion

        #endregion
    }
}
