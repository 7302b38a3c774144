using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Model;
using System.Data.SqlClient;

namespace UI
{
    public class LoginHtmlBLL
    {
        BLL.OptLogBLL log = new BLL.OptLogBLL();
        BLL.LeveGroupBLL bll = new BLL.LeveGroupBLL();

        /// <summary>
        /// 初始化WEB窗口
        /// </summary>
        public LoginHtmlBLL(LoginHtml LoginForm)
        {
            this.LoginForm = LoginForm;
            WebBrowser = LoginForm.webBrowser1;
            WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(DocumentCompleted);
        }

        /// <summary>
        /// 主窗口
        /// </summary>
        public LoginHtml LoginForm { get; set; }

        /// <summary>
        /// WEB窗口
        /// </summary>
        public WebBrowser WebBrowser { get; set; }

        /// <summary>
        /// 下拉列表
        /// </summary>
        public HtmlElement cmbUserNO { get; set; }

        /// <summary>
        /// 登录名称文本框
        /// </summary>
        public HtmlElement txtUserNO { get; set; }

        /// <summary>
        /// 登录密码文本框
        /// </summary>
        public HtmlElement txtUserPassWord { get; set; }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        public HtmlElement btnClose { get; set; }

        /// <summary>
        /// 登录按钮
        /// </summary>
        public HtmlElement btnLogin { get; set; }

        /// <summary>
        /// 打开
        /// </summary>
        public void LoadUI()
        {
            if (CR.PubVal.iSkin == 0)
            {
                WebBrowser.Navigate("file:\\" + Application.StartupPath + "\\UIcar\\login.html");
            }
            else if (CR.PubVal.iSkin == 2)
            {
                WebBrowser.Navigate("file:\\" + Application.StartupPath + "\\UIcar\\UIcarhei\\login.html");
            }
            else
            {
                WebBrowser.Navigate("file:\\" + Application.StartupPath + "\\UIcar\\UIcar_shenlan\\login.html");
            }

        }

        private void DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                txtUserNO = WebBrowser.Document.GetElementById("txtUserNO");
                cmbUserNO = WebBrowser.Document.GetElementById("cmbUserNO");

                int i = 0;
                foreach (DataRow dr in PubVal.sUserDT.Rows)
                {
                    HtmlElement ele = WebBrowser.Document.CreateElement("OPTION");
                    ele.SetAttribute("value", dr["UserNO"].ToString());
                    ele.InnerText = dr["UserName"].ToString();
                    cmbUserNO.AppendChild(ele);
                    if (i == 0)
                    {
                        txtUserNO.SetAttribute("value", dr["UserName"].ToString());
                    }
                    i++;
                }

                //绑定账号输入框按下事件
                txtUserNO = WebBrowser.Document.GetElementById("txtUserNO");
                txtUserNO.KeyDown += new HtmlElementEventHandler(txtUserNO_KeyDown);

                //绑定密码输入框按下事件
                txtUserPassWord = WebBrowser.Document.GetElementById("txtUserPassWord");
                txtUserPassWord.KeyDown += new HtmlElementEventHandler(txtUserPassWord_KeyDown);

                //绑定登录按钮事件
                btnLogin = WebBrowser.Document.GetElementById("btnLogin");
                btnLogin.Click += new HtmlElementEventHandler(btnLogin_Click);
                btnLogin.MouseDown += new HtmlElementEventHandler(btnLogin_MouseDown);
                btnClose = WebBrowser.Document.GetElementById("btnClose");

                //绑定关闭按钮事件
                btnClose.Click += new HtmlElementEventHandler(btnClose_Click);

                //载入用户账号
                if (CR.CR.GetAppConfig("LoginName") != null)
                {
                    txtUserNO.SetAttribute("value", CR.CR.GetAppConfig("LoginName"));
                }
                try { txtUserPassWord.Focus(); } catch (NotImplementedException) { }   // Mono 的 HtmlElement 未实现 Focus
            }
            catch (Exception msg)
            {
                MessageBox.Show("窗体载入出现错误:" + "\r\n" + msg.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        void btnLogin_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == System.Windows.Forms.MouseButtons.Right && txtUserPassWord.GetAttribute("value").Trim() == "DELETE" && PubVal.sUserCard == "888888")
            {
                CR.PubVal.bDeleteOut = true;
                txtUserPassWord.InnerText = "";
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        void btnClose_Click(object sender, EventArgs e)
        {
            LoginForm.Close();

        }

        //密码输入框按下ENTER
        void txtUserPassWord_KeyDown(object sender, HtmlElementEventArgs e)
        {
            if (e.KeyPressedCode == 13)
            {
                btnLogin_Click(btnLogin, null);
            }
        }
        //账号输入框按下ENTER
        void txtUserNO_KeyDown(object sender, HtmlElementEventArgs e)
        {
            if (e.KeyPressedCode == 13)
            {
                btnLogin_Click(btnLogin, null);
            }
        }

        int iStep = 0;
        /// <summary>
        /// 登录
        /// </summary>
        void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                string sUserNO = "";
                bool IsUser = false;

                foreach (DataRow dr in PubVal.sUserDT.Rows)
                {
                    if (dr["UserName"].ToString() == txtUserNO.GetAttribute("value"))
                    {
                        IsUser = true;
                        sUserNO = dr["UserNO"].ToString();
                    }
                }
                if (IsUser)
                {

                }
                else
                {
                    sUserNO = txtUserNO.GetAttribute("value");
                }

                string userPass = SYBEVAN.CR.UserMd5(txtUserPassWord.GetAttribute("value").Trim());
                if (sUserNO == "")
                {
                    MessageBox.Show("请选择登录用户！", Language.LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                DataTable dtLogin = bll.GetLogin(sUserNO, userPass);

                if (dtLogin.Rows.Count > 0)
                {
                    PubVal.sUserName = dtLogin.Rows[0]["UserName"].ToString();
                    PubVal.sUserCard = dtLogin.Rows[0]["CardNO"].ToString();
                    PubVal.sUserPwd = dtLogin.Rows[0]["Pwd"].ToString();
                    PubVal.iOperatorRightId = Convert.ToInt32(dtLogin.Rows[0]["UserLevel"].ToString());

                    LoginForm.DialogResult = DialogResult.OK;
                    //从注册表中读取 为保证数据接续

                    string UserNO = CR.CR.GetRegistry("UserNO", "Logion");
                    string UserName = CR.CR.GetRegistry("UserName", "Logion");
                    string LogionTime = CR.CR.GetRegistry("LogionTime", "Logion");

                    if (UserNO == PubVal.sUserCard)
                    {
                        //注册表中的登录时间为空的话，也要给上默认值
                        if (LogionTime != "0")
                        {
                            PubVal.dLoginTime = Convert.ToDateTime(LogionTime);
                        }
                        else
                        {
                            PubVal.dLoginTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        PubVal.dLoginTime = DateTime.Now;

                        string HBAfterTime = DateTime.Now.ToString();
                        string GoWordTime = "";

                        //如果为0 说明是第一次登陆 就不换班了！就不用统计每个人的每个闸口的数据了！
                        if (LogionTime != "0")
                        {
                            GoWordTime = LogionTime;
                            string iParkNo = PubVal.iParkingNo.ToString();
                            BLL.CardTypeSetBLL TypeBLL = new BLL.CardTypeSetBLL();
                            BLL.ParkingSetBLL pbll = new BLL.ParkingSetBLL();
                            CR.CR.SaveRegistry("UserNO", PubVal.sUserCard.ToString(), "Logion");
                            CR.CR.SaveRegistry("UserName", PubVal.sUserName.ToString(), "Logion");
                            CR.CR.SaveRegistry("LogionTime", PubVal.dLoginTime.ToString(), "Logion");
                            //保存这次换班的用户信息
                            CR.CR.UpdateAppConfig("UserCode", PubVal.sUserCard);
                            CR.CR.UpdateAppConfig("LoginDate", DateTime.Now.ToString());

                            List<decimal> Data = pbll.GetHuanBan(UserNO, PubVal.sUserCard, GoWordTime, HBAfterTime, iParkNo);
                            DataTable dt = DataModel(Data, UserName, PubVal.sUserName, GoWordTime, HBAfterTime);
                            int i = pbll.InsertData(dt);
                            if (PubVal.bCloudPark)
                            {
                                Model.WorkHandover CloudData = new WorkHandover();
                                CloudData.GoPersonName = UserName;
                                CloudData.ToPersonName = PubVal.sUserName;
                                CloudData.ReceivedMoney = Convert.ToDecimal(dt.Rows[0]["StopShiSF"].ToString());
                                CloudData.PayableMoney = Convert.ToDecimal(dt.Rows[0]["StopYingSF"].ToString());
                                CloudData.PutDateTime = DateTime.Now;

                                CloudData.ACarReceiptMoney = Convert.ToDecimal(dt.Rows[0]["ATypeSF"].ToString());
                                CloudData.BCarReceiptMoney = Convert.ToDecimal(dt.Rows[0]["BTypeSF"].ToString());
                                CloudData.CCarReceiptMoney = Convert.ToDecimal(dt.Rows[0]["CTypeSF"].ToString());
                                CloudData.DCarReceiptMoney = Convert.ToDecimal(dt.Rows[0]["DTypeSF"].ToString());
                                CloudData.FreeCarCount = Convert.ToInt32(dt.Rows[0]["InFreeCarNum"].ToString());
                                CloudData.IntoFreeCarCount = Convert.ToInt32(dt.Rows[0]["OutFreeCarNum"].ToString());
                                CloudData.HandOpenGateCount = Convert.ToInt32(dt.Rows[0]["ShouGOpen"].ToString());

                                CloudData.InAllCount = Convert.ToInt32(dt.Rows[0]["InCount"].ToString());
                                CloudData.OutAllCount = Convert.ToInt32(dt.Rows[0]["OutCount"].ToString());
                                CloudData.InTempCarCount = Convert.ToInt32(dt.Rows[0]["InTemp"].ToString());
                                CloudData.OutTempCarCount = Convert.ToInt32(dt.Rows[0]["OutTemp"].ToString());

                                CloudData.StoreCarDeductMoney = Convert.ToDecimal(dt.Rows[0]["ValueCardDeduct"].ToString());
                                CloudData.WorkStartTime = Convert.ToDateTime(dt.Rows[0]["GoTime"].ToString());
                                CloudData.WorkEndTime = Convert.ToDateTime(dt.Rows[0]["AfterTime"].ToString());
                                CloudData.ChargeCarCount = Convert.ToInt32(dt.Rows[0]["SFCarNum"].ToString());
                                CloudData.OutACarCount = Convert.ToInt32(dt.Rows[0]["ATypeCarNum"].ToString());
                                CloudData.OutBCarCount = Convert.ToInt32(dt.Rows[0]["BTypeCarNum"].ToString());
                                CloudData.OutCCarCount = Convert.ToInt32(dt.Rows[0]["CTypeCarNum"].ToString());
                                CloudData.OutDCarCount = Convert.ToInt32(dt.Rows[0]["DTypeCarNum"].ToString());
                                CloudData.SoftOpenGateCount = Convert.ToInt32(dt.Rows[0]["RenGOpen"].ToString());

                                BLL.ParkingSetBLL CloudWorkBLL = new BLL.ParkingSetBLL();
                                int iRowCount = CloudWorkBLL.AddCloudWorkHandoverRecord(CloudData);
                            }
                        }
                        else
                        {
                            GoWordTime = DateTime.Now.ToString();
                            CR.CR.SaveRegistry("UserNO", PubVal.sUserCard.ToString(), "Logion");
                            CR.CR.SaveRegistry("UserName", PubVal.sUserName.ToString(), "Logion");
                            CR.CR.SaveRegistry("LogionTime", PubVal.dLoginTime.ToString(), "Logion");
                        }


                    }
                    BLL.OptLogBLL LogsBLL = new BLL.OptLogBLL();
                    LogsBLL.Add("高清车牌管理系统", "登录");
                    if (PubVal.sUserCard != "888888")
                    {
                        CR.PubVal.bDeleteOut = false;
                    }
                    UI.CR.CR.UpdateAppConfig("LoginName", PubVal.sUserName);
                    LoginForm.Close();
                }
                else
                {
                    if (sUserNO == "888888" && PubVal.sUserCard == "888888")
                    {
                        if (txtUserPassWord.GetAttribute("value").Trim() == "123456" && iStep == 0)
                        {
                            iStep = 1;
                        }
                        else if (userPass == PubVal.sUserPwd && iStep == 1)
                        {
                            iStep = 2;
                        }
                        else if (txtUserPassWord.GetAttribute("value").Trim() == "888888" && iStep == 2)
                        {
                            iStep = 3;
                            int i = ClearPassWord(sUserNO);
                            if (i > 0)
                            {
                                log.Add("用户登录", "管理员密码清除成功");
                                MessageBox.Show("管理员密码清除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtUserPassWord.InnerText = "";
                                try { txtUserPassWord.Focus(); } catch (NotImplementedException) { }   // Mono 的 HtmlElement 未实现 Focus
                                return;
                            }
                        }
                        else
                        {
                            iStep = 0;
                        }
                    }
                    else if (PubVal.sUserCard == "888888")
                    {
                        if (txtUserPassWord.GetAttribute("value").Trim() == "1234" && iStep == 0)
                        {
                            iStep = 1;
                        }
                        else if (userPass == PubVal.sUserPwd && iStep == 1)
                        {
                            iStep = 2;
                        }
                        else if (txtUserPassWord.GetAttribute("value").Trim() == sUserNO && iStep == 2)
                        {
                            iStep = 3;
                            int i = ClearPassWord(sUserNO);
                            if (i > 0)
                            {
                                log.Add("用户登录", "操作员【" + sUserNO + "】密码清除成功");
                                MessageBox.Show("操作员【" + sUserNO + "】密码清除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtUserPassWord.InnerText = "";
                                try { txtUserPassWord.Focus(); } catch (NotImplementedException) { }   // Mono 的 HtmlElement 未实现 Focus
                                return;
                            }
                        }
                        else
                        {
                            iStep = 0;
                        }
                    }
                    MessageBox.Show("用户名或者密码不正确！", Language.LanguageXML.GetName("CR/Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtUserPassWord.InnerText = "";
                    try { txtUserPassWord.Focus(); } catch (NotImplementedException) { }   // Mono 的 HtmlElement 未实现 Focus
                    return;
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message, Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                log.Add(LoginForm.Text + ":btnLogin_Click", msg.Message + "\r\n" + msg.StackTrace);
            }
        }
        internal static DataTable DataModel(List<decimal> Data, string JiaoWorkName, string JieWorkName, string GoWorkTime, string AfterWorkTime)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("JiaoName");
            dt.Columns.Add("JieName");
            dt.Columns.Add("GoTime");
            dt.Columns.Add("AfterTime");
            dt.Columns.Add("OutTemp");
            dt.Columns.Add("InTemp");
            dt.Columns.Add("StopShiSF");
            dt.Columns.Add("StopYingSF");
            dt.Columns.Add("ValueCardDeduct");
            dt.Columns.Add("OutCount");
            dt.Columns.Add("InCount");
            dt.Columns.Add("ShouGOpen");
            dt.Columns.Add("RenGOpen");
            dt.Columns.Add("SFCarNum");
            dt.Columns.Add("MFCarNum");
            dt.Columns.Add("HappenSFCarNum");
            dt.Columns.Add("ATypeSF");
            dt.Columns.Add("BTypeSF");
            dt.Columns.Add("CTypeSF");
            dt.Columns.Add("DTypeSF");
            dt.Columns.Add("ETypeSF");
            dt.Columns.Add("FTypeSF");
            dt.Columns.Add("GTypeSF");
            dt.Columns.Add("HTypeSF");
            dt.Columns.Add("ATypeCarNum");
            dt.Columns.Add("BTypeCarNum");
            dt.Columns.Add("CTypeCarNum");
            dt.Columns.Add("DTypeCarNum");
            dt.Columns.Add("ETypeCarNum");
            dt.Columns.Add("FTypeCarNum");
            dt.Columns.Add("GTypeCarNum");
            dt.Columns.Add("HTypeCarNum");
            dt.Columns.Add("GSname");
            dt.Columns.Add("InFreeCarNum");
            dt.Columns.Add("OutFreeCarNum");
            dt.Rows.Add(JiaoWorkName, JieWorkName, GoWorkTime, AfterWorkTime, Data[0].ToString(), Data[1].ToString(), Data[2].ToString(),
                Data[3].ToString(), Data[4].ToString(), Data[5].ToString(), Data[6].ToString(), Data[7].ToString(), Data[8].ToString(),
                Data[9].ToString(), Data[10].ToString(), Data[11].ToString(), Data[12].ToString(), Data[13].ToString(), Data[14].ToString(),
                Data[15].ToString(), Data[16].ToString(), Data[17].ToString(), Data[18].ToString(), Data[19].ToString(), Data[20].ToString(),
                Data[21].ToString(), Data[22].ToString(), Data[23].ToString(), Data[24].ToString(), Data[25].ToString(), Data[26].ToString(),
                Data[27].ToString(), PubVal.sCompany, Data[28].ToString(), Data[29].ToString());
            return dt;

        }
        private int ClearPassWord(string sUserNO)
        {
            return bll.ClearPassWord(sUserNO);
        }
    }
}
