/*
 * Forwards card, plate, loss, download-flag, temporary-vehicle and report requests to an
 * IssueCardDAL instance and returns its DataSet, DataTable, count or flag unchanged. Most members
 * are one-line pass-throughs, so their SQL and the meaning of their results are set entirely in
 * IssueCardDAL. ICAdd and ICAddCpDj are the exceptions. For a new record they first clear any
 * earlier record, then write an ICMoneyDAL money row (and a second one when a deposit is set) and
 * an ICVALIDDAL validity row, may add an operator, and only then insert the record itself.
 * UpdateICGS and GetReportDay also combine several DAL calls in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SQLDAL;
using Model;

namespace BLL
{
    /// <summary>
    /// Each instance creates its own DAL objects, so two IssueCardBLL instances share nothing held
    /// in this class.
    /// </summary>
    public class IssueCardBLL
    {
        /// <summary>
        /// Target of nearly every call in the class, created together with the instance.
        /// </summary>
        IssueCardDAL dal = new IssueCardDAL();
        /// <summary>
        /// Used only by AddMoney; ICAdd and ICAddCpDj build their own ICMoneyDAL instead of reusing
        /// this one.
        /// </summary>
        SQLDAL.ICMoneyDAL ICdal = new ICMoneyDAL();
        #region
        /// <summary>
        /// Returns the DAL's parameter array as is. strWhere is handed over unchanged, so any rules
        /// its content must follow belong to the caller and the DAL.
        /// </summary>
        public System.Data.SqlClient.SqlParameter[] GetWhereStatistics(string strWhere)
        {
            return dal.GetWhereStatistics(strWhere);
        }
        /// <summary>
        /// Same pass-through as GetWhereStatistics, but to the DAL's GetWhereInStatistics.
        /// </summary>
        public System.Data.SqlClient.SqlParameter[] GetWhereInStatistics(string strWhere)
        {
            return dal.GetWhereInStatistics(strWhere);
        }
        #endregion
        /// <summary>
        /// GetLost, GetRLost and GetJLost each hand strState straight to the same-named DAL method;
        /// none of the three checks it here.
        /// </summary>
        public DataSet GetLost(string strState)
        {
            return dal.GetLost(strState);
        }

        public DataSet GetRLost(string strState)
        {
            return dal.GetRLost(strState);
        }

        /// <summary>
        /// All three strings reach the DAL unchanged, and its integer result is returned as is.
        /// </summary>
        public int GetDownLoad(string strDown, string strCardLossMachine, string strCardNO)
        {
            return dal.GetDownLoad(strDown, strCardLossMachine, strCardNO);
        }
        
        public DataSet GetParking()
        {
            return dal.GetParking();
        }

        public DataSet GetSelectFaXing(string CarNo)
        {
            return dal.GetSelectFaXing(CarNo);
        }

        public DataSet GetSelectFaXingToCardType(string CarNo)
        {
            return dal.GetSelectFaXingToCardType(CarNo);
        }

        /// <summary>
        /// iType is forwarded unchanged; what each value selects is decided in the DAL.
        /// </summary>
        public DataSet GetCarTypeSum(string strwhere, int iType)
        {
            return dal.GetCarTypeSum(strwhere, iType);
        }

        public DataSet GetSelectFaXingToCPH(string strCPH)
        {
            return dal.GetSelectFaXingToCPH(strCPH);
        }

        public DataSet GetSelectFaXingToCPHToCardType(string strCPH)
        {
            return dal.GetSelectFaXingToCPHToCardType(strCPH);
        }

        public DataSet GetJLost(string strState)
        {
            return dal.GetJLost(strState);
        }

        /// <summary>
        /// Returns whatever integer the DAL's Exit gives for CarNo.
        /// </summary>
        public int Exit(string CarNo)
        {
            return dal.Exit(CarNo);
        }

        public DataSet GetFaXing()
        {
            return dal.GetFaXing();
        }
        public int GetFaxingCount()
        {
            return dal.GetFaxingCount();
        }

        /// <summary>
        /// The parameterless overload below calls a separate DAL overload instead of calling this
        /// one with an empty filter. GetWhereCancel, GetWherePostpone, GetWhereLoss and
        /// GetJiaojieWork follow the same pattern.
        /// </summary>
        public DataSet GetWhereFaXing(string where)
        {
            return dal.GetWhereFaXing(where);
        }

         public DataSet GetWhereFaXing()
        {
            return dal.GetWhereFaXing();
        }

        public DataSet GetWhereCancel(string where)
        {
            return dal.GetWhereCancel(where);
        }

         public DataSet GetWhereCancel()
        {
            return dal.GetWhereCancel();
        }

        /// <summary>
        /// startTime and endTime are strings here, so their format must be one the DAL accepts; no
        /// parsing happens in this layer.
        /// </summary>
        public DataSet GetWhereMoney(string where, string startTime, string endTime)
        {
            return dal.GetWhereMoney(where, startTime, endTime);
        }

        /// <summary>
        /// Date is passed on as a DateTime; unlike GetWhereMoney, no string dates are involved.
        /// </summary>
        public DataSet GetWhereCarCharge(string where, DateTime Date)
        {
            return dal.GetWhereCarCharge(where, Date);
        }

        /// <summary>
        /// 获取卡种充值记录
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="Date"></param>
        /// <returns></returns>
        public List<Decimal> GetCardTypeMoney(string strWhere,DateTime Date)
        {
            // The DAL's list of decimals is returned as is; this layer adds no totals.
            return dal.GetCardTypeMoney(strWhere,Date);
        }

        public DataSet GetWhereInCarCharge(string where)
        {
            return dal.GetWhereInCarCharge(where);
        }

        public DataSet GetSavedQuery(string where, string sLang)
        {
            return dal.GetSavedQuery(where, sLang);
        }

        /// <summary>
        /// The optional sWhere defaults to an empty string, and GetQueryValueMoney and
        /// GetQueryValueIssue use the same default. sTable and sField go to the DAL unchanged.
        /// </summary>
        public DataSet GetQueryValue(string sTable, string sField, string sWhere = "")
        {
            return dal.GetQueryValue(sTable, sField, sWhere);
        }

        public DataSet GetQueryValueMoney(string sTable, string sField, string sWhere = "")
        {
            return dal.GetQueryValueMoney(sTable, sField, sWhere);
        }

        public DataSet GetQueryValueIssue(string sTable, string sField, string sWhere = "")
        {
            return dal.GetQueryValueIssue(sTable, sField, sWhere);
        }

        public DataSet GetWherePostpone()
        {
            return dal.GetWherePostpone();
        }

        public DataSet GetWherePostpone(string where)
        {
            return dal.GetWherePostpone(where);
        }

        public DataSet GetWhereLoss()
        {
            return dal.GetWhereLoss();
        }

        public DataSet GetWhereLoss(string where)
        {
            return dal.GetWhereLoss(where);
        }

        public DataSet GetWhereDeadline(string where)
        {
            return dal.GetWhereDeadline(where);
        }

        /// <summary>
        /// BiaoZhi and WorkstationNo are forwarded unchanged; GetFaXingCDownLoad takes the same
        /// pair, and the parameterless GetFaXingDownLoad calls a separate DAL overload.
        /// </summary>
        public DataSet GetFaXingDownLoad(int BiaoZhi,int WorkstationNo)
        {
            return dal.GetFaXingDownLoad(BiaoZhi,WorkstationNo);
        }

        public DataSet GetFaXingCPHDownLoad(int WorkstationNo)
        {
            return dal.GetFaXingCPHDownLoad(WorkstationNo);
        }

        public DataSet GetBlacklistCPHDownLoad(int WorkstationNo)
        {
            return dal.GetBlacklistCPHDownLoad(WorkstationNo);
        }

        public DataSet GetBlacklistDCPHDownLoad(int WorkstationNo)
        {
            return dal.GetBlacklistDCPHDownLoad(WorkstationNo);
        }

        /// <summary>
        /// iInOut and Flag are forwarded as is; this layer does not restrict their values.
        /// </summary>
        public DataSet GetTempDownLoad(int WorkstationNo, int iInOut, int Flag)
        {
            return dal.GetTempDownLoad(WorkstationNo, iInOut, Flag);
        }

        /// <summary>
        /// DeleteTemp, AddTemp and UpdateTempInOut all key on the plate string strCPH and return
        /// the DAL's integer result.
        /// </summary>
        public int DeleteTemp(string strCPH)
        {
            return dal.DeleteTemp(strCPH);
        }

        public int AddTemp(string strCPH,DateTime dtInTime)
        {
            return dal.AddTemp(strCPH, dtInTime);
        }

        public int UpdateTempInOut(string strCPH,int iInOut)
        {
            return dal.UpdateTempInOut(strCPH, iInOut);
        }

        /// <summary>
        /// Returns nothing, so callers cannot learn from this layer what the DAL's GetDeleteTemp
        /// affected.
        /// </summary>
        public void GetDeleteTemp()
        {
            dal.GetDeleteTemp();
        }

        public DataSet GetFaXingDownLoad()
        {
            return dal.GetFaXingDownLoad();
        }

        public DataSet GetFaXingCDownLoad(int BiaoZhi, int WorkstationNo)
        {
            return dal.GetFaXingCDownLoad(BiaoZhi, WorkstationNo);
        }

        public DataSet GetLoadH()
        {
            return dal.GetLoadH();
        }

        public DataSet GetOutCard(int DownloadSignal)
        {
            return dal.GetOutCard(DownloadSignal);
        }

        public DataSet GetOutCPHCard(int DownloadSignal)
        {
            return dal.GetOutCPHCard(DownloadSignal);
        }


        public int UpdateOutCard(string subSystem, string CardNo)
        {
            return dal.UpdateOutCard(subSystem, CardNo);
        }

        public DataTable ReturnJibenZiliao(string UserNO)
        {
            return dal.ReturnJibenZiliao(UserNO);
        }

        public DataTable ReturnFaXing(string CardNO, string UserNO)
        {
            return dal.ReturnFaXing(CardNO, UserNO);
        }

        /// <summary>
        /// Nineteen strings, dates and Balance among them, go to the DAL in the same order with no
        /// parsing or checks; a caller that swaps two of them gets no error here.
        /// </summary>
        public int InsertCancel(string UserNO, string CardNO, string UserName,
                                         string Sex, string HomeAddress, string DeptName,
                                         string TelNumber, string MobNumber, string IssueUserCard,
                                         string CPH, string CarCardType, string CarIssueDate,
                                         string CarIssueUserCard, string Balance, string CarValidStartDate,
                                         string CarValidEndDate, string CancelCardNO, string CancelTime,
                                         string CancelUserName)
        {

            return dal.InsertCancel(UserNO, CardNO, UserName,
                                         Sex, HomeAddress, DeptName,
                                         TelNumber, MobNumber, IssueUserCard,
                                         CPH, CarCardType, CarIssueDate,
                                         CarIssueUserCard, Balance, CarValidStartDate,
                                        CarValidEndDate, CancelCardNO, CancelTime,
                                        CancelUserName);
        }

        public int UpdateTKDownLoad(string CarNo, string Down)
        {
            return dal.UpdateTKDownLoad(CarNo, Down);
        }
        public DataSet GetFaXing(string CarNo)
        {
            return dal.GetFaXing(CarNo);
        }

        public DataSet GetCZ(string CarNo)
        {
            return dal.GetCZ(CarNo);
        }

        public DataSet GetFaGS(string CarNo)
        {
            return dal.GetFaGS(CarNo);
        }

        /// <summary>
        /// A nonzero ID means the record already exists, and it goes to dal.Update alone, with no
        /// money or validity rows. An ID of 0 runs the new-issue sequence below and returns the
        /// result of the final dal.Add.
        /// </summary>
        public int ICAdd(Model.IssueCardModel model)
        {
            OptLogBLL blllog = new OptLogBLL();
            if (model.ID != 0)
            {
                return dal.Update(model);
            }
            else
            {

                // Runs before the money, validity and insert steps, so all of them follow the
                // DAL's removal of records for this CardNO.
                dal.DeleteFaXing(model.CardNO);

                ICMoneyDAL mdal = new ICMoneyDAL();
                ICMoneyModel mmodel = new ICMoneyModel();
                mmodel.CardNO = model.CardNO;
                mmodel.OptDate = DateTime.Now;
                // The operator is taken from the shared PubVal.sUserCard value, so that value must
                // be set before this method runs.
                mmodel.OperatorCardNO = Model.PubVal.sUserCard;
                // Balance is recorded here before it may be zeroed below, so the money row keeps
                // the original amount. Example: a Balance of 100 on a type not starting with "Str"
                // gives a money row of 100 and an inserted record with Balance 0.
                mmodel.SFJE = model.Balance;//发行金额
                mmodel.OptType = "1";
                mmodel.NewStartDate = model.CarValidStartDate;
                mmodel.NewEndDate = model.CarValidEndDate;
                // LastEndDate is set from CarValidStartDate, so for a new issue the previous end
                // and the new start are the same date.
                mmodel.LastEndDate = model.CarValidStartDate;
                mdal.Add(mmodel);
                // A deposit above zero adds a second money row. Because the same mmodel object is
                // reused, that row repeats CardNO, OptDate, operator and dates and differs only in
                // SFJE and OptType "E". A CardYJ of 0 or less adds nothing.
                if(model.CardYJ > 0)
                {
                    mmodel.SFJE = model.CardYJ;
                    mmodel.OptType = "E";
                    mdal.Add(mmodel);
                }

                // Writes one validity row with OptType "t" that holds the new start and end dates.
                ICVALIDDAL vdal = new ICVALIDDAL();
                ICVALIDModel vmodel = new ICVALIDModel();
                vmodel.CardNO = model.CardNO;
                vmodel.OptDate = DateTime.Now;
                vmodel.NewStartDate = model.CarValidStartDate;
                vmodel.NewEndDate = model.CarValidEndDate;
                vmodel.OperatorCardNO = Model.PubVal.sUserCard;
                vmodel.OptType = "t";
                vdal.Add(vmodel);


                // The match is exact and case-sensitive: only the type string "Opt" also adds an
                // operator entry.
                if (model.CarCardType == "Opt")
                {

                    dal.AddOperator(model);
                }
                // Substring(0, 3) requires CarCardType to be non-null and at least three
                // characters long. Otherwise it throws after the money and validity rows have
                // already been written. Only types whose first three characters are "Str" keep
                // their Balance in the inserted record.
                if (model.CarCardType.Substring(0, 3) != "Str")
                {
                    model.Balance = 0;
                }

                // Only the insert's result reaches the caller; the results of the earlier money
                // and validity writes are not checked.
                return dal.Add(model);
            }
        }

        public int DelOperator(string sCardNO)
        {
            return dal.DelOperator(sCardNO);
        }

        /// <summary>
        /// Forwards to the DAL's UpdateICFaXingDate, whose name differs from this method's.
        /// </summary>
        public int UpdateICDate(string CarNo, DateTime StartDate, DateTime EndDate)
        {
            return dal.UpdateICFaXingDate(CarNo, StartDate, EndDate);
        }

        /// <summary>
        /// strEndTime defaults to null and is forwarded as given, so leaving it out passes null to
        /// the DAL.
        /// </summary>
        public int UpdateICYU(string CarNo, decimal yue,string strEndTime = null)
        {
            return dal.UpdateICYU(CarNo, yue,strEndTime);
        }

        /// <summary>
        /// Writes through the class's ICdal field rather than through dal.
        /// </summary>
        public int AddMoney(Model.ICMoneyModel model)
        {
            return ICdal.Add(model);
        }

        public int UpdateMjDownLoad(string cardno)
        {
            return dal.UpdateMjDownLoad(cardno);
        }

        public int UpdateICState(string CarNo, string start)
        {
            return dal.UpdateICState(CarNo, start);
        }

        /// <summary>
        /// Returns the DAL's string result; the three int flags are passed through unchanged.
        /// </summary>
        public string CardLost(string CarNo, string CarFailID, string MJFailID, int SystemFlag, int Flag, int ISFlag)
        {
            return dal.CardLost(CarNo, CarFailID, MJFailID, SystemFlag, Flag, ISFlag);
        }


        /// <summary>
        /// With operate 0, a LostModel is stored through dal.AddLost, with CardState "1", the
        /// current time as LossregDate, CarUserID as operator and an empty MJLostOKID. Any other
        /// operate value calls the two-argument dal.UpdateICGS instead. Both paths then run the
        /// three-argument overload, and only its result is returned.
        /// </summary>
        public int UpdateICGS(string CarNo, string start, string CarUserID,int operate)
        {
            if (operate == 0)
            {
                LostModel mylostmodel = new LostModel();
                mylostmodel.CardNO = CarNo;
                mylostmodel.CardState = "1";
                mylostmodel.LossregDate = DateTime.Now;
                mylostmodel.OperatorCardNO = CarUserID;
                mylostmodel.MJLostOKID = "";
                dal.AddLost(mylostmodel);
            }
            else
            {
                dal.UpdateICGS(CarNo, start);
            }
            // Runs for every operate value. For operate 1, for example, the DAL's UpdateICGS is
            // called twice, first without CarUserID and then with it.
            return dal.UpdateICGS(CarNo, start, CarUserID);
        }

        public int UpdateICTK(string CarNo, string start, string CarUserID)
        {
            return dal.UpdateICTK(CarNo, start, CarUserID);
        }


        public int UpdateICLost(string CarNo, int Operate)
        {
            return dal.UpdateICLost(CarNo, Operate);
        }

        /// <summary>
        /// Adds JiHao and Flag to the two-argument form above; both overloads go to matching DAL
        /// overloads.
        /// </summary>
        public int UpdateICLost(string CarNo, int Operate, string JiHao, int Flag)
        {
            return dal.UpdateICLost(CarNo, Operate, JiHao, Flag);
        }

        /// <summary>
        /// UpdateDownLoad, UpdateCPHDownLoad, UpdateBlacklistDownLoad, UpdateTempDownLoad and
        /// UpdateErrorDownLoad each forward a key and a Down string to the same-named DAL method
        /// and return its integer.
        /// </summary>
        public int UpdateDownLoad(string CarNo, string Down)
        {
            return dal.UpdateDownLoad(CarNo, Down);
        }

        public int UpdateCPHDownLoad(string CarNo, string Down)
        {
            return dal.UpdateCPHDownLoad(CarNo, Down);
        }

        public int UpdateBlacklistDownLoad(string CarNo, string Down)
        {
            return dal.UpdateBlacklistDownLoad(CarNo, Down);
        }

        public int UpdateTempDownLoad(string strCPH, string Down)
        {
            return dal.UpdateTempDownLoad(strCPH, Down);
        }

        public int UpdateErrorDownLoad(string strCPH, string Down)
        {
            return dal.UpdateErrorDownLoad(strCPH, Down);
        }

        public int UpdateIDLost(string CarNo, int Flag)
        {
            return dal.UpdateIDLost(CarNo, Flag);
        }

        public DataSet GetIDLoss(string where)
        {
            return dal.GetIDLoss(where);
        }

        public DataSet GetPostpone(string where, int IC)
        {
            return dal.GetPostpone(where, IC);
        }

        /// <summary>
        /// Fetches the rows for the range. For each row of the first table it then calls
        /// dal.ADDReport with that row's first column as text, a zero amount, the same range, 1,
        /// the current time, 0 and an empty string. The DataSet is returned as fetched, and the
        /// ADDReport results are ignored.
        /// </summary>
        public DataSet GetReportDay(DateTime startTime, DateTime endTime)
        {
            DataSet ds = dal.GetReportDay(startTime, endTime);
            // Tables[0] must exist, or this line throws; an empty first table makes no ADDReport
            // calls, while three rows make three calls.
            foreach(DataRow dr in ds.Tables[0].Rows)
            {
                // new decimal() is 0, so every row is given a zero amount.
                decimal test = new decimal();
                // DateTime.Now is read once per row, so rows in one run can get slightly different
                // times.
                dal.ADDReport(dr[0].ToString(), test, startTime, endTime, 1, DateTime.Now, 0,"");
            }
            return ds;
        }

        /// <summary>
        /// Unlike GetReportDay, the monthly and yearly reports only read; no ADDReport calls
        /// follow.
        /// </summary>
        public DataSet GetReportMoth(DateTime startTime, DateTime endTime,string sFlagOptDetail)
        {
            DataSet ds = dal.GetReportMoth(startTime, endTime, sFlagOptDetail);
            return ds;
        }

        public DataSet GetReportYear(DateTime startTime, DateTime endTime)
        {
            DataSet ds = dal.GetReportYear(startTime, endTime);
            return ds;
        }

        public DataTable GetMonthRule(string CardType)
        {
            return dal.GetMonthRule(CardType);
        }


        /// <summary>
        /// Moneyyj is an int here, so any fractional amount must be dropped by the caller before
        /// this call.
        /// </summary>
        public int UpdateMYCARCOMERECORDMonTime(int Moneyyj, string cardno)
        {

            return dal.UpdateMYCARCOMERECORDMonTime(Moneyyj, cardno);
        }

        /// <summary>
        /// Returns a double, while UpdateICYU takes its amount as decimal.
        /// </summary>
        public double GetSFJE(string CardNo)
        {
            return dal.GetSFJE(CardNo);
        }
        public bool IfUserNoExitsbt(string UserNo)
        {
            return dal.IfUserNoExitsbt(UserNo);
        }

        public DataSet GetCPHEndDate(string strCPH)
        {
            return dal.GetCPHEndDate(strCPH);
        }

        public DataTable GetAutoCardNo()
        {
            return dal.GetAutoCardNo();
        }

        /// <summary>
        /// Public form of the same DAL call that ICAdd makes before a new issue.
        /// </summary>
        public int DeleteFaXing(string CardNo)
        {
            return dal.DeleteFaXing(CardNo);
        }

        /// <summary>
        /// 车牌发行
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int ICAddCpDj(Model.IssueCardModel model)
        {
            OptLogBLL blllog = new OptLogBLL();
            if (model.ID != 0)
            {
                return dal.UpdateCPdjfx(model);
            }
            else
            {
                string str = "";
                int idel = 0;
                // Created per call, only for the SelectSpecialCPH lookup below.
                ParkingSetBLL psbll = new ParkingSetBLL();
                // Both conditions must hold. Because && short-circuits, a false
                // PubVal.bFullWordMatch skips the lookup and sends control to the card-number
                // branch; otherwise SelectSpecialCPH(5, CPH) must return at least one row.
                if (Model.PubVal.bFullWordMatch && psbll.SelectSpecialCPH(5, model.CPH).Rows.Count > 0)
                {
                    // DeleteFaXingByCPH returns a count and fills str through ref. A count above
                    // zero writes one operation-log entry that starts with str and names
                    // model.CPH. A count of 0 writes no log, and no removal by CardNO follows.
                    idel = dal.DeleteFaXingByCPH(model.CPH, ref str);
                    if (idel > 0)
                    {
                        blllog.Add("新增车牌", str + " 被车牌号【" + model.CPH + "】覆盖添加");
                    }
                }
                else
                {
                    // The same removal by card number that ICAdd always performs.
                    dal.DeleteFaXing(model.CardNO);
                }
                

                ICMoneyDAL mdal = new ICMoneyDAL();
                ICMoneyModel mmodel = new ICMoneyModel();
                mmodel.CardNO = model.CardNO;
                mmodel.OptDate = DateTime.Now;
                mmodel.OperatorCardNO = Model.PubVal.sUserCard;
                mmodel.SFJE = model.Balance;//发行金额
                mmodel.OptType = "1";
                mmodel.NewStartDate = model.CarValidStartDate;
                mmodel.NewEndDate = model.CarValidEndDate;
                mmodel.LastEndDate = model.CarValidStartDate;
                mdal.Add(mmodel);

                // Same deposit rule as ICAdd: a CardYJ above zero reuses mmodel for a second row
                // with OptType "E".
                if (model.CardYJ > 0)
                {
                    mmodel.SFJE = model.CardYJ;
                    mmodel.OptType = "E";
                    mdal.Add(mmodel);
                }

                ICVALIDDAL vdal = new ICVALIDDAL();
                ICVALIDModel vmodel = new ICVALIDModel();
                vmodel.CardNO = model.CardNO;
                vmodel.OptDate = DateTime.Now;
                vmodel.NewStartDate = model.CarValidStartDate;
                vmodel.NewEndDate = model.CarValidEndDate;
                vmodel.OperatorCardNO = Model.PubVal.sUserCard;
                vmodel.OptType = "t";
                vdal.Add(vmodel);


                if (model.CarCardType == "Opt")
                {

                    dal.AddOperator(model);
                }
                // Same three-character precondition and "Str" rule as ICAdd; Balance is cleared
                // only after the money row has stored the original amount.
                if (model.CarCardType.Substring(0, 3) != "Str")
                {
                    model.Balance = 0;
                }

                // Plate issues end with Addchdj instead of Add, and its result is returned.
                return dal.Addchdj(model);
            }
        }
        #region 所添加2011-12-25

        public DataTable GetCarChePIss(string where)
        {
            return dal.GetCarChePIss(where);
        }
        public DataTable GetCarChePIss()
        {
            return dal.GetCarChePIss();
        }

        public DataTable GetDeptName(string UserNO)
        {
            return dal.GetDeptName(UserNO);

        }

        public DataTable GetFaxingData(string CardNO)
        {
            return dal.GetFaxingData(CardNO);
        }
        public DataTable GetVMyFaxing(string CardNO)
        {
            return dal.GetVMyFaxing(CardNO);
        }

        /// <summary>
        /// 判断车牌号是否存在
        /// </summary>
        /// <param name="strCPH">车牌号</param>
        /// <param name="ID">为0则判断全部车牌，则判断非修改车牌是否重复；为修改的ID则判断修改前后的车牌是否重复</param>
        /// <returns></returns>
        public bool IfCPHExitsbt(string strCPH,int ID=0)
        {
            return dal.IfCPHExitsbt(strCPH,ID);
        }

        public DataSet GetTotalReport()
        {
            DataSet ds = dal.GetTotalReport();
            return ds;
        }

        /// <summary>
        /// GetMtpOut and GetMtpIn take the same user number and time but call separate DAL methods.
        /// </summary>
        public DataTable GetMtpOut(string strUserNO, DateTime dtInTime)
        {
            return dal.GetMtpOut(strUserNO, dtInTime);
        }

        public DataTable GetMtpIn(string strUserNO, DateTime dtInTime)
        {
            return dal.GetMtpIn(strUserNO, dtInTime);
        }

        /// <summary>
        /// 多车充值记录查询
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetMultipleCarChargeRecord(string where)
        {
            return dal.GetMultipleCarChargeRecord(where);
        }

        /// <summary>
        /// A one-argument call binds to the single-parameter overload above rather than to this
        /// one, because C# prefers the candidate that needs no default filled in; this overload is
        /// reached only with two arguments.
        /// </summary>
        public DataTable GetMultipleCarChargeRecord(string strwhere, string where="")
        {
            return dal.GetMultipleCarChargeRecord(strwhere,where);
        }

        public DataTable GetDZChargeRecord(string where)
        {
            return dal.GetDZChargeRecord(where);
        }
        /// <summary>
        /// 多车发卡记录查询
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetMultipleCarCardIssueRecord(string where)
        {
            return dal.GetMultipleCarCardIssueRecord(where);
        }

        public int GetPersonCount(string strUserNO)
        {
            return dal.GetPersonCount(strUserNO);
        }

        public DataTable GetMthDay(string strCardNO, DateTime dtInTime)
        {
            return dal.GetMthDay(strCardNO,dtInTime);
        }

        public DataTable GetMthPost(string strCardNO)
        {
            return dal.GetMthPost(strCardNO);
        }

        public int GetInCPH(string strCPH)
        {
            return dal.GetInCPH(strCPH);
        }

        /// <summary>
        /// strCardNONew, sCardNO and strCPH are forwarded in that order.
        /// </summary>
        public int UpdateInCPH(string strCardNONew, string sCardNO,string strCPH)
        {
            return dal.UpdateInCPH(strCardNONew, sCardNO, strCPH);
        }

        public DataTable GetJiaojieWork(string where)
        {
            return dal.GetJiaojieWork(where);
        }

        public DataTable GetJiaojieWork()
        {
            return dal.GetJiaojieWork();
        }

        public int InsertCarCancel(MYCarCancelTable model)
        {
            return dal.InsertCarCancel(model);
        }

        public DataTable GetInRecordIsTmp(string strCPH)
        {
            return dal.GetInRecordIsTmp(strCPH);
        }

        public DataTable GetInRecordToCardType(string strCPH)
        {
            return dal.GetInRecordToCardType(strCPH);
        }

        public int GetInRecordIsMth(string strCPH)
        {
            return dal.GetInRecordIsMth(strCPH);
        }

        /// <summary>
        /// The two-argument overload below omits strCardNO and calls a separate DAL overload;
        /// UpdateInCPHCardTypeTmp takes all three arguments.
        /// </summary>
        public int UpdateInCPHCardType(string strCPH,string sCardType, string strCardNO)
        {
            return dal.UpdateInCPHCardType(strCPH, sCardType, strCardNO);
        }
        public int UpdateInCPHCardType(string strCPH, string sCardType)
        {
            return dal.UpdateInCPHCardType(strCPH, sCardType);
        }

        public int UpdateInCPHCardTypeTmp(string strCPH, string sCardType,string strCardNO)
        {
            return dal.UpdateInCPHCardTypeTmp(strCPH, sCardType,strCardNO);
        }


        /// <summary>
        /// 根据卡编号验证卡编号是否重复
        /// </summary>
        /// <returns></returns>
        public bool IfCardNOExitsbt(string strCardNO)
        {
            return dal.IfCardNOExitsbt(strCardNO);
        }

        /// <summary>
        /// 更新车辆生效机
        /// </summary>
        /// <param name="strCardNO"></param>
        /// <param name="strCarValidMachine"></param>
        /// <returns></returns>
        public int UpdateCarValidMachine(string strCardNO, string strCarValidMachine)
        {
            return dal.UpdateCarValidMachine(strCardNO, strCarValidMachine);
        }

     
        public int SelctFaxing(string UserNO)
        {
            return dal.SelctFaxing(UserNO);
        }

        /// <summary>
        /// UpdateMYJIBENZILAIO and InsertMYJIBENZILIAO forward the same three strings to their DAL
        /// methods. The MYFAXING pair below does the same, with only the update also taking
        /// CarIssueDate.
        /// </summary>
        public int UpdateMYJIBENZILAIO(string UserNO, string UserName, string CPH)
        {
            return dal.UpdateMYJIBENZILAIO(UserNO, UserName, CPH);
        }

        public int UpdateMYFAXINGSSUE(string CardNO, string UserNO, string cph, string youxiaoStart, string youxiaoEnd, string CarIssueDate)
        {
            return dal.UpdateMYFAXINGSSUE(CardNO, UserNO, cph, youxiaoStart, youxiaoEnd, CarIssueDate);
        }

        public int InsertMYJIBENZILIAO(string UserNO, string UserName, string CPH)
        {


            return dal.InsertMYJIBENZILIAO(UserNO, UserName, CPH);
        }
        public int InsertMYFAXINHSSUE(string CardNO, string UserNO, string cph, string youxiaoStart, string youxiaoEnd)
        {
            return dal.InsertMYFAXINHSSUE(CardNO, UserNO, cph, youxiaoStart, youxiaoEnd);
        }

        /// <summary>
        /// 通用发行卡
        /// 判断用户编号是否存在
        /// </summary>
        /// <param name="UserNo"></param>
        /// <returns></returns>
        public int SelectUserNO(string UserNo)
        {
            return dal.SelectUserNO(UserNo);
        }

        /// <summary>
        /// 通用发行卡
        /// 判断卡编号是否存在
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public int SelectCardNo(string CardNo)
        {
            return dal.SelectCardNo(CardNo);
        }

        /// <summary>
        /// UpdateUserData and InsertUserData take the same sixteen strings in the same order;
        /// InsertFXData below takes the first fifteen, without zipCode.
        /// </summary>
        public int UpdateUserData(string UserNO, string UserName, string Sex, string DeptName, string TelNumber, string HomeAddress, string CardNO, string CPH,
    string CarCardType, string CarIssueDate, string CarValidStartDate, string CarValidEndDate, string CarPlace, string CarMemo, string CarValidMachine, string zipCode)
        {
            return dal.UpdateUserData(UserNO, UserName, Sex, DeptName, TelNumber, HomeAddress, CardNO, CPH,
    CarCardType, CarIssueDate, CarValidStartDate, CarValidEndDate, CarPlace, CarMemo, CarValidMachine, zipCode);
        }

        public int InsertUserData(string UserNO, string UserName, string Sex, string DeptName, string TelNumber, string HomeAddress, string CardNO, string CPH,
    string CarCardType, string CarIssueDate, string CarValidStartDate, string CarValidEndDate, string CarPlace, string CarMemo, string CarValidMachine, string zipCode)
        {
            return dal.InsertUserData(UserNO, UserName, Sex, DeptName, TelNumber, HomeAddress, CardNO, CPH,
    CarCardType, CarIssueDate, CarValidStartDate, CarValidEndDate, CarPlace, CarMemo, CarValidMachine, zipCode);
        }

        public int InsertFXData(string UserNO, string UserName, string Sex, string DeptName, string TelNumber, string HomeAddress, string CardNO, string CPH,
                                         string CarCardType, string CarIssueDate, string CarValidStartDate, string CarValidEndDate, string CarPlace,
                                         string CarMemo, string CarValidMachine)
        {

            return dal.InsertFXData(UserNO, UserName, Sex, DeptName, TelNumber, HomeAddress, CardNO, CPH,
                                         CarCardType, CarIssueDate, CarValidStartDate, CarValidEndDate, CarPlace,
                                         CarMemo, CarValidMachine);
        }

        /// <summary>
        /// Takes no filter, so which rows it affects is set by the DAL alone.
        /// </summary>
        public int DelTKRecord()
        {
            return dal.DelTKRecord();
        }

        /// <summary>
        /// 获取LPR线程出口异常记录队列待处理信息
        /// </summary>
        /// <param name="WorkstationNo"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public DataSet GetErrorCPHDownLoad(int WorkstationNo, int Flag)
        {
            return dal.GetErrorCPHDownLoad(WorkstationNo, Flag);
        }
        /// <summary>
        /// 删除异常记录队列中车入表数据
        /// </summary>
        /// <returns></returns>
        public int DeleteErrorCPH()
        {
            return dal.DeleteErrorCPH();
        }


        /// <summary>
        /// 查询指定时间内出场多车进场记录
        /// </summary>
        /// <param name="strCPH"></param>
        /// <param name="DTimeByIn"></param>
        /// <param name="DTimeByOut"></param>
        /// <returns></returns>
        public DataTable GetMultiCarMultiRecord(string strCPH, DateTime DTimeByIn, DateTime DTimeByOut)
        {
            // DTimeByIn and DTimeByOut are forwarded unchanged; this layer does not check that the
            // first is earlier.
            return dal.GetMultiCarMultiRecord(strCPH, DTimeByIn, DTimeByOut);
        }
                #endregion



}
}
