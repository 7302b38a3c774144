/*
 * Pushes card permissions from the database to the parking controllers on every configured channel
 * and writes back which controllers took them. DownCard walks issuing rows for this workstation.
 * For each controller it makes either the download call or the DownLossloadCard/delete call,
 * chosen by the card's validity bit for that controller, and marks the row for this workstation
 * only when every channel's call succeeded. FindAllResumeCards walks lost cards and calls the
 * controllers named in the card's failure list, or those its validity bits select when that list
 * is empty. It then stores a rebuilt loss-machine hex string, the failed controller IDs and a
 * status through Ibll. Both methods share PubVal's channel table, the usbHid field handed to
 * SetUsbType before each SedBll call, and the axznykt_1 control used for the other protocols; a
 * returned "0" counts as success throughout.
 */
using AopSdk;
using F2FPayDll;
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using SYBEVAN;
using Model;
using BLL;
using LitJson;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        #region 下发卡
        //下发业务卡
        private void DownCard()
        {
            // Rows come from GetFaXingDownLoad, keyed by the download mode and this workstation
            // number; each row is handled on its own and a failure on one row does not stop the
            // next.
            DataSet dwSet = Ibll.GetFaXingDownLoad(Model.PubVal.iICCardDownLoad, Model.PubVal. iWorkstationNo);
            int Count = 0;
            foreach (DataRow dr in dwSet.Tables[0].Rows)
            {
                Count++;
                #region 更新进出工作站标识
                //更新进出工作站标识
                int workstationNo = PubVal.iWorkstationNo;
                string DownloadSignal = dr["DownloadSignal"].ToString();
                string upDownSignal = "";
                // Replaces the character at this workstation's 1-based position with '1'. Example:
                // DownloadSignal "0000" and workstation 2 give "0" + "1" + "00" = "0100".
                // workstationNo must be at least 1 and no greater than the signal length, or
                // Substring throws.
                string newSignal1 = DownloadSignal.Substring(0, workstationNo - 1);
                string newSignal2 = DownloadSignal.Substring(workstationNo);
                upDownSignal = newSignal1 + "1" + newSignal2;
                #endregion

                string CardNo = dr["CardNO"].ToString();
                string sendCardMach = dr["CarValidMachine"].ToString();
                string NewMach = "";
                // Each character of CarValidMachine is passed through ConvertToBin and the results
                // are concatenated; the character at index iCtrlID - 1 of this string picks the
                // call for each controller below, so it must reach the highest controller ID.
                foreach (char c in sendCardMach.ToCharArray()) NewMach += ConvertToBin(c);
                string down = "";
                // Both down and downNew (next loop) start as 128 '0' characters. down receives a
                // GetJihao call for every channel, downNew only for channels whose call returned
                // "0", so the two start out equal.
                for (int i = 0; i < 128; i++) down += "0";
                string downNew = "";
                for (int i = 0; i < 128; i++) downNew += "0";
                // One SedBll per card row, built from PubVal.CtrIP and the fixed values 1007 and
                // 1005 as they stand.
                SedBll sendbll = new SedBll(PubVal.CtrIP, 1007, 1005);
                string down1 = "";
                string sum = "";
                for (int i = 0; i < PubVal.iChannelCount; i++)
                {

                    // sum advances for every channel whatever the call result, so after the loop
                    // it holds the all-channel accumulation that down1 is compared against.
                    sum = GetJihao(down, PubVal.Channels[i].iCtrlID);
                    down = sum;
                    // A '0' at the controller's 1-based position selects the download call; any
                    // other character selects the DownLossloadCard / DeleteDinnerTime path in the
                    // else branch.
                    if (NewMach.Substring(PubVal.Channels[i].iCtrlID - 1, 1) == "0")
                    {
                        string xiaFaJH = "";
                        if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                        {
                            // The shared usbHid is set to this channel's protocol before each
                            // SedBll call, since channels with protocol 1 and 3 can alternate
                            // within the same loop.
                            sendbll.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                            xiaFaJH = sendbll.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, UI.CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                        }
                        else
                        {
                            // Other protocol values use the axznykt_1 control. It takes the
                            // controller ID as a short, so Convert.ToInt16 throws
                            // OverflowException above 32767, and it takes the same GetDownLoad
                            // payload text; both are passed by ref.
                            short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                            string HOURS = UI.CR.CR.GetDownLoad(dr);
                            xiaFaJH = axznykt_1.LoadDinnerTime2010znykt_(ref CH, ref HOURS);
                        }
                        // Only the exact string "0" counts as success; down1 then carries the
                        // accumulation over the successful channels only.
                        if (xiaFaJH == "0")
                        {
                            down1 = GetJihao(downNew, PubVal.Channels[i].iCtrlID);
                            downNew = down1;
                        }
                    }
                    else
                    {
                        string deleteFaJH = "";
                        if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                        {
                            sendbll.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);
                            // Same protocol split as the download branch, but the DownLossloadCard
                            // call is used for protocols 1 and 3, and DeleteDinnerTime2010znykt_
                            // otherwise.
                            deleteFaJH = sendbll.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, UI.CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                        }
                        else
                        {
                            short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                            string HOURS = UI.CR.CR.GetDownLoad(dr);
                            deleteFaJH = axznykt_1.DeleteDinnerTime2010znykt_(ref CH, ref HOURS);
                        }
                        // A successful removal advances down1 exactly as a successful download
                        // does, so both kinds of call count toward completing the row.
                        if (deleteFaJH == "0")
                        {
                            down1 = GetJihao(downNew, PubVal.Channels[i].iCtrlID);
                            downNew = down1;
                        }
                    }
                }
                // A channel whose call did not return "0" leaves down1 behind sum, and the row is
                // then not marked. With no channels configured both are "" and the update runs.
                if (down1 == sum)
                {
                    // Stores the signal string with this workstation's position set to '1',
                    // computed at the top of the loop.
                    Ibll.UpdateDownLoad(CardNo, upDownSignal);
                }
            }
        }




        #endregion


        #region 恢复 遗失二维码通行卡 程序
        /// <summary>
        /// Sets the character at 1-based position JiHao to '0' and returns the new string. Example:
        /// "1111" with JiHao 3 gives "11" + "0" + "1" = "1101". JiHao must be between 1 and the
        /// string length.
        /// </summary>
        private string GetMach(string sum, int JiHao)
        {
            string a = sum.Substring(0, Convert.ToInt32(JiHao) - 1);
            string b = sum.Substring(Convert.ToInt32(JiHao));
            sum = a + "0" + b;
            return sum;
        }
        //恢复遗失二维码对应程序
        private void FindAllResumeCards()
        {
            // Builds a 128-character mask that starts as all '1'; each parking controller's
            // CtrlNumber position (1-based) is then set to '0'. Example: controllers 1 and 3 give
            // "010111…". CtrlNumber must lie between 1 and 128 or Substring throws.
            DataTable dt1 = Ibll.GetParking().Tables[0];
            string Card = "";
            for (int i = 0; i < 128; i++)
            {
                Card = Card + "1";
            }
            foreach (DataRow dr1 in dt1.Rows)
            {
                string left1 = Card.Substring(0, Convert.ToInt32(dr1["CtrlNumber"].ToString()) - 1);
                string right1 = Card.Substring(Convert.ToInt32(dr1["CtrlNumber"].ToString()));
                Card = left1 + "0" + right1;
            }
            // CardBase keeps the controller mask so that each lost card starts from the same value
            // instead of inheriting the previous card's changes.
            string CardBase = Card;

            //遗失卡表中遗失但未恢复的卡号
            SedBll SendMach = new SedBll(PubVal.CtrIP, 1007, 1005);
            // The argument "3" is passed as it stands; each returned row supplies a CardNO plus
            // the card-type and payload fields read later from dr.
            DataSet dsLost = Ibll.GetJLost("3");
            int cunt = dsLost.Tables[0].Rows.Count;
            int count = 0;
            foreach (DataRow dr in dsLost.Tables[0].Rows)
            {
                Card = CardBase;
                #region 更进度条
                count++;
                #endregion

                string CardNo = dr["CardNO"].ToString();
                // Expects at least one issuing row for the card number; Rows[0] throws
                // IndexOutOfRangeException otherwise. Only the first row's validity, failure list,
                // download signal and loss-machine fields are used.
                DataSet dsFalost = Ibll.GetFaXing(CardNo);
                DataRow farow = dsFalost.Tables[0].Rows[0];
                string CarValidMachine = farow["CarValidMachine"].ToString();
                string CarFailID = farow["CarFailID"].ToString();

                //值域失效的控制器号
                string[] CarFailmach = System.Text.RegularExpressions.Regex.Split(CarFailID, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                //下发有效性机器码
                string CarValMach = "";
                foreach (char c in CarValidMachine.ToCharArray()) CarValMach += ConvertToBin(c);
                //根据下发有效性机器码将控制器号更新到程序里的机器码里
                for (int q = 0; q < 128; q++)
                {
                    string cai = CarValMach.Substring(q, 1);
                    string cai1 = Card.Substring(q, 1);
                    if (cai != cai1)
                    {
                        string left = Card.Substring(0, q);
                        string rightPart = Card.Substring(q + 1);
                        Card = left + "1" + rightPart;
                    }
                }

                // Same workstation marking as in DownCard; upDownSignal is written only on the
                // all-succeeded path, and the partial-failure path keeps DownloadSignal unchanged.
                int workstationNo = PubVal.iWorkstationNo;                                           //通信转出站
                string DownloadSignal = farow["DownloadSignal"].ToString();
                string upDownSignal = "";
                string newSignal1 = DownloadSignal.Substring(0, workstationNo - 1);
                string newSignal2 = DownloadSignal.Substring(workstationNo);
                upDownSignal = newSignal1 + "1" + newSignal2;
                string CardLossMach = farow["CardLossMachine"].ToString();
                string CardLoss = "";
                // CardLoss is the binary form of CardLossMachine; GetMach clears a controller's
                // position in it each time that controller's call succeeds.
                foreach (char c in CardLossMach.ToCharArray()) CardLoss += ConvertToBin(c);

                string right1 = "";
                // right1 and right2 start as 128 '0' characters: right2 advances for every
                // controller attempted, and right1 only for controllers whose call returned "0".
                for (int i = 0; i < 128; i++) right1 = "0" + right1;
                string right2 = "";
                for (int i = 0; i < 128; i++) right2 = "0" + right2;

                //解遗失恢复机器码
                string CardLossmach = "";
                // CardLossmach collects comma-terminated IDs of controllers whose call failed.
                // CardLossmach1 and CardLossmach2 hold the latest success and attempt
                // accumulations, which are compared after the loop.
                string CardLossmach1 = "";
                string CardLossmach2 = "";
                for (int i = 0; i < PubVal.iChannelCount; i++)
                {
                    // The failure-list branch handles only controllers listed in CarFailID;
                    // otherwise the else branch handles controllers whose validity bit is '0'.
                    if (CarFailmach[0] != "")
                    {
                        foreach (string str in CarFailmach)
                        {
                            // The empty-string check skips pieces such as the trailing one in
                            // "3,5,", so Convert.ToInt32 never sees "". A duplicated ID is
                            // processed and called twice.
                            if (str != "" && Convert.ToInt32(str) == PubVal.Channels[i].iCtrlID)
                            {
                                //恢复遗失卡权限
                                CardLossmach2 = GetJihao(right2, PubVal.Channels[i].iCtrlID);
                                // Advances before the controller call, so right2 records the
                                // attempt whether or not the call succeeds.
                                right2 = CardLossmach2;

                                // Card numbers of eight or more characters always take the
                                // download call; shorter ones depend on the download mode and the
                                // card type below.
                                if (CardNo.Length >= 8)
                                {
                                    string MonthCarInfotype = "";
                                    if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                    {
                                        SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                        MonthCarInfotype = SendMach.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                    }
                                    else
                                    {
                                        short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                        string HOURS = CR.CR.GetDownLoad(dr);
                                        MonthCarInfotype = axznykt_1.LoadDinnerTime2010znykt_(ref CH, ref HOURS);
                                    }
                                    // On success the controller counts in right1 and its position
                                    // in CardLoss is cleared. On failure its ID is appended, e.g.
                                    // controllers 2 and 5 failing give "2,5,".
                                    if (MonthCarInfotype == "0")
                                    {
                                        CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                        right1 = CardLossmach1;
                                        CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                    }
                                    else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                }
                                else
                                {
                                    // In mode 0, short card numbers always take the
                                    // DownLossloadCard / delete call, whatever their card type.
                                    if (PubVal.iICCardDownLoad == 0)   //0:1<<大卡下载控制器,1:月卡区内大卡直接下载  2:刷卡下载
                                    {
                                        #region 
                                        string faJH = "";
                                        if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                        {
                                            SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                            faJH = SendMach.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                        }
                                        else
                                        {
                                            short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                            string HOURS = CR.CR.GetDownLoad(dr);
                                            faJH = axznykt_1.DeleteDinnerTime2010znykt_(ref CH, ref HOURS);
                                        }
                                        if (faJH == "0")
                                        {
                                            CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                            right1 = CardLossmach1;
                                            CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                        }
                                        else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                        #endregion
                                    }
                                    else
                                    {
                                        // In the other modes the first three characters of the
                                        // card-type text choose the call: "Mth" or "Fre" take the
                                        // download call, anything else the DownLossloadCard /
                                        // delete call. The type text must have at least three
                                        // characters.
                                        if (UI.CR.CR.GetCardType(dr["CarCardType"].ToString(), 0).Substring(0, 3) == "Mth" || UI.CR.CR.GetCardType(dr["CarCardType"].ToString(), 0).Substring(0, 3) == "Fre")
                                        {
                                            string MonthCarInfotype = "";
                                            if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                            {
                                                SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                                MonthCarInfotype = SendMach.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                            }
                                            else
                                            {
                                                short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                                string HOURS = CR.CR.GetDownLoad(dr);
                                                MonthCarInfotype = axznykt_1.LoadDinnerTime2010znykt_(ref CH, ref HOURS);
                                            }
                                            if (MonthCarInfotype == "0")
                                            {
                                                CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                                right1 = CardLossmach1;
                                                CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                            }
                                            else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                        }
                                        else
                                        {
                                            string faJH = "";
                                            if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                            {
                                                SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                                faJH = SendMach.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                            }
                                            else
                                            {
                                                short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                                string HOURS = CR.CR.GetDownLoad(dr);
                                                faJH = axznykt_1.DeleteDinnerTime2010znykt_(ref CH, ref HOURS);
                                            }
                                            if (faJH == "0")
                                            {
                                                CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                                right1 = CardLossmach1;
                                                CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                            }
                                            else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Scans every validity position; only the j where CarValMach has '0' and j
                        // + 1 equals this channel's controller ID is handled, so each channel is
                        // processed at most once here.
                        for (int j = 0; j < CarValMach.Length; j++)
                        {
                            if (CarValMach.Substring(j, 1) == "0")
                            {
                                if (j + 1 == PubVal.Channels[i].iCtrlID)
                                {
                                    //恢复遗失卡权限
                                    CardLossmach2 = GetJihao(right2, PubVal.Channels[i].iCtrlID);
                                    right2 = CardLossmach2;

                                    // Same selection rules as in the failure-list branch: long
                                    // card numbers download, short ones follow the mode and card
                                    // type.
                                    if (CardNo.Length >= 8)
                                    {
                                        string MonthCarInfotype = "";
                                        if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                        {
                                            SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                            MonthCarInfotype = SendMach.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                        }
                                        else
                                        {
                                            short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                            string HOURS = CR.CR.GetDownLoad(dr);
                                            MonthCarInfotype = axznykt_1.LoadDinnerTime2010znykt_(ref CH, ref HOURS);
                                        }
                                        if (MonthCarInfotype == "0")
                                        {
                                            CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                            right1 = CardLossmach1;
                                            CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                        }
                                        else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                    }
                                    else
                                    {
                                        // Mode 0 again sends short card numbers through the
                                        // DownLossloadCard / delete call; success and failure are
                                        // recorded exactly as above.
                                        if (PubVal.iICCardDownLoad == 0)   //0:1<<大卡下载控制器,1:月卡区内大卡直接下载  2:刷卡下载
                                        {
                                            #region
                                            string faJH = "";
                                            if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                            {
                                                SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                                faJH = SendMach.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                            }
                                            else
                                            {
                                                short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                                string HOURS = CR.CR.GetDownLoad(dr);
                                                faJH = axznykt_1.DeleteDinnerTime2010znykt_(ref CH, ref HOURS);
                                            }
                                            if (faJH == "0")
                                            {
                                                CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                                right1 = CardLossmach1;
                                                CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                            }
                                            else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                            #endregion
                                        }
                                        else
                                        {
                                            // "Mth" or "Fre" card types take the download call,
                                            // and every other type the DownLossloadCard / delete
                                            // call, matching the failure-list branch.
                                            if (UI.CR.CR.GetCardType(dr["CarCardType"].ToString(), 0).Substring(0, 3) == "Mth" || UI.CR.CR.GetCardType(dr["CarCardType"].ToString(), 0).Substring(0, 3) == "Fre")
                                            {
                                                string MonthCarInfotype = "";
                                                if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                                {
                                                    SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                                    MonthCarInfotype = SendMach.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else
                                                {
                                                    short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                                    string HOURS = CR.CR.GetDownLoad(dr);
                                                    MonthCarInfotype = axznykt_1.LoadDinnerTime2010znykt_(ref CH, ref HOURS);
                                                }
                                                if (MonthCarInfotype == "0")
                                                {
                                                    CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                                    right1 = CardLossmach1;
                                                    CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                                }
                                                else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                            }
                                            else
                                            {
                                                string faJH = "";
                                                if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                                {
                                                    SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi); //0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                                    faJH = SendMach.DownLossloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoad(dr), PubVal.Channels[i].iXieYi);
                                                }
                                                else
                                                {
                                                    short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                                    string HOURS = CR.CR.GetDownLoad(dr);
                                                    faJH = axznykt_1.DeleteDinnerTime2010znykt_(ref CH, ref HOURS);
                                                }
                                                if (faJH == "0")
                                                {
                                                    CardLossmach1 = GetJihao(right1, PubVal.Channels[i].iCtrlID);
                                                    right1 = CardLossmach1;
                                                    CardLoss = GetMach(CardLoss, PubVal.Channels[i].iCtrlID);
                                                }
                                                else { CardLossmach = CardLossmach + PubVal.Channels[i].iCtrlID + ","; }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                string right = "";
                for (int i = 0; i < CardLossmach1.Length / 4; i++)
                {
                    right = right + String.Format("{0:X}", Convert.ToInt32(CardLossmach1.Substring(i * 4, 4), 2));
                }
                string right3 = right;

                // When every attempted call returned "0", both accumulators received identical
                // GetJihao calls and match; with no attempt at all both stay "" and also match.
                if (CardLossmach2 == CardLossmach1)
                {
                    // When Card equals CardLoss, the workstation-marked signal is stored with a
                    // fixed hex constant and CardLost gets final argument 0. Otherwise the rebuilt
                    // CardLoss is stored as hex with final argument 1.
                    if (Card == CardLoss)
                    {
                        Ibll.GetDownLoad(upDownSignal, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", CardNo);
                        string pp = Ibll.CardLost(CardNo, "", "", 0, 0, 0);
                    }
                    else
                    {
                        string downloads = "";
                        for (int i = 0; i < CardLoss.Length / 4; i++)
                        {
                            // Each four-character group is read as a base-2 number and written as
                            // one hex digit. Example: "0101" gives "5" and "1100" gives "C".
                            // Characters beyond the last full group of four are dropped.
                            downloads = downloads + String.Format("{0:X}", Convert.ToInt32(CardLoss.Substring(i * 4, 4), 2));
                        }
                        Ibll.GetDownLoad(upDownSignal, downloads, CardNo);

                        string pp = Ibll.CardLost(CardNo, "", "", 0, 0, 1);
                    }
                }
                else
                {
                    if (CardLossmach.Length > 0)
                    {
                        // Trims the trailing comma, e.g. "2,5," becomes "2,5"; the length check
                        // avoids Substring with a negative length when no controller failed.
                        CardLossmach = CardLossmach.Substring(0, CardLossmach.Length - 1);
                    }
                    string downloads = "";
                    for (int i = 0; i < CardLoss.Length / 4; i++)
                    {
                        downloads = downloads + String.Format("{0:X}", Convert.ToInt32(CardLoss.Substring(i * 4, 4), 2));
                    }
                    // Stores the unmodified DownloadSignal, so this workstation's position stays
                    // as read. CardLost receives the failed controller IDs.
                    Ibll.GetDownLoad(DownloadSignal, downloads, CardNo);

                    string pp = Ibll.CardLost(CardNo, CardLossmach, "", 0, 0, 1);
                }
                // Runs after the records are written. Each controller whose validity bit is '0'
                // gets the fixed payload below; the results in faJH are not checked and change no
                // stored value.
                for (int i = 0; i < PubVal.iChannelCount; i++)
                {
                    for (int j = 0; j < CarValMach.Length; j++)
                    {
                        if (CarValMach.Substring(j, 1) == "0")
                        {
                            if (j + 1 == PubVal.Channels[i].iCtrlID)
                            {
                                string faJH = "";
                                if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                                {
                                    SendMach.SetUsbType(ref usbHid, PubVal.Channels[i].iXieYi);//0:双屏通讯，1:M2DLL4USB通讯,3:M2DLL4SD通讯
                                    // Protocols 1 and 3 send the fixed payload through
                                    // DownloadCard. Other protocols pass the same payload to
                                    // DeleteDinnerTime2010znykt_, so the two paths use different
                                    // calls for it.
                                    faJH = SendMach.DownloadCard(PubVal.Channels[i].sIP, PubVal.Channels[i].iCtrlID, "FE0000000000000000000000000000000", PubVal.Channels[i].iXieYi);
                                }
                                else
                                {
                                    short CH = Convert.ToInt16(Model.PubVal.Channels[i].iCtrlID);
                                    string HOURS = "FE0000000000000000000000000000000";
                                    faJH = axznykt_1.DeleteDinnerTime2010znykt_(ref CH, ref HOURS);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
