/*
 * Holds one helper of the parking charge form, the class that builds and exposes the controls of
 * the charge panel, and two discount data classes. Each control property creates its control the
 * first time it is read, using shared font and margin presets, and keeps it for later reads. The
 * money and text properties turn control text into values and values back into text. Their setters
 * move writes onto the control's UI thread when called from another thread. The charged-amount
 * text box stays read-only until a double-click unlocks it under configured conditions, and
 * pressing Enter then commits or reverts the edit.
 */
using BLL;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;
using UI.CR;
using WebSocketDotNet;

namespace UI.Parking
{
    /// <summary>
    /// 收费
    /// </summary>
    public partial class ParkingChargeForm : Form
    {
        /// <summary>
        /// Callback signature that carries a single decimal amount back to the form.
        /// </summary>
        private delegate void CallBackAutomaticDeductionExecutionCompleted(decimal deciMoney);//处理自动扣缴返回的收费金额

        /// <summary>
        /// 当前支付方式是 建行统一支付下的 二维码 异步输出,并且是自动扣费超时才操作（自动扣费需要中断）
        /// </summary>
        private bool IsCcbPayCheckOrder(OrderCollectionInformation m)
        {
            // True only when the order's PaymentOrder equals the Key stored under the CCBPay name
            // in dicQRcode and the order's IsCheck flag is set; the && means IsCheck is read only
            // after the payment order matches.
            return m.PaymentOrder == dicQRcode[EnumPaymentMethod.CCBPay.ToString()].Key&&m.IsCheck;
        }
    }

    #region UCChargForm控件抽象类

    /// <summary>
    /// 计费窗体上面所有的标签
    /// </summary>
    public class ControlDetails
    {
        /// <summary>
        /// Fallback card-type name that StrCardType returns when nothing is selected or the lookup
        /// reports "无效卡".
        /// </summary>
        public string strDefaultCard = "临时车A";
        /// <summary>
        /// 更改收费金额记录
        /// </summary>
        public string strChangeCharge = string.Empty;

        #region 渲染
        private Label _lblCPH = null;
        /// <summary>
        /// Lazy accessor: the first read builds the label through GetLabel, and later reads return
        /// the same instance; assigning null makes the next read build a fresh default label.
        /// </summary>
        public Label LblCPH
        {
            get
            {
                if (_lblCPH == null)
                {
                    _lblCPH = GetLabel();
                }
                return _lblCPH;
            }
            set { _lblCPH = value; }
        }

        private Label _lblCPHColor = null;
        public Label LblCPHColor
        {
            get
            {
                if (_lblCPHColor == null)
                {
                    _lblCPHColor = GetLabel();
                }
                return _lblCPHColor;
            }
            set { _lblCPHColor = value; }
        }


        private ComboBox _comboxCardType = null;
        public ComboBox ComboxCardType
        {
            get
            {
                if (_comboxCardType == null)
                {
                    // Width 140 overrides the 240-pixel size from GetComboBox; the box starts
                    // disabled and as a pick-only list.
                    _comboxCardType = GetComboBox();
                    _comboxCardType.Width = 140;
                    _comboxCardType.Enabled = false;
                    _comboxCardType.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                return _comboxCardType;
            }
            set { _comboxCardType = value; }
        }


        public string StrCardType
        {
            get
            {
                // SelectedValue is null until the combo box has a value-bound selection, so the
                // default card name covers an unbound or empty list.
                if (ComboxCardType.SelectedValue == null)
                {
                    return strDefaultCard;
                }
                else
                {
                    // Maps the selected value through GetCardType with a second argument of 1; an
                    // "无效卡" result falls back to the default name as well.
                    string s = CR.CR.GetCardType(ComboxCardType.SelectedValue.ToString(), 1);
                    if (s == "无效卡")
                    {
                        return strDefaultCard;
                    }
                    else
                    {
                        return s;
                    }
                }
            }
            set
            {
                // The setter goes the other way, passing the name through GetCardType with 0 and
                // selecting the result.
                string val = CR.CR.GetCardType(value, 0);
                // The assignment is skipped silently when the lookup yields null or empty, or when
                // no items are loaded yet, so setting the card type before the list is filled has
                // no effect.
                if (!string.IsNullOrEmpty(val) && ComboxCardType.Items.Count > 0)
                {
                    // Invoke runs the selection on the control's UI thread and blocks the caller
                    // until it completes.
                    if (ComboxCardType.InvokeRequired)
                    {
                        ComboxCardType.Invoke(new Action(() =>
                        {
                            ComboxCardType.SelectedValue = val;
                        }));
                    }
                    else
                    {
                        ComboxCardType.SelectedValue = val;
                    }
                }
            }
        }

        private Label _lblInTime = null;
        public Label LblInTime
        {
            get
            {
                if (_lblInTime == null)
                {
                    _lblInTime = GetLabel();
                }
                return _lblInTime;
            }
            set { _lblInTime = value; }
        }

        private Label _lblOutTime = null;
        public Label LblOutTime
        {
            get
            {
                if (_lblOutTime == null)
                {
                    _lblOutTime = GetLabel();
                }
                return _lblOutTime;
            }
            set { _lblOutTime = value; }
        }
        private Label _lblStayTime = null;
        public Label LblStayTime
        {
            get
            {
                if (_lblStayTime == null)
                {
                    _lblStayTime = GetLabel();
                }
                return _lblStayTime;
            }
            set { _lblStayTime = value; }
        }

        private Label _lblYSJE = null;
        public Label LblYSJE
        {
            get
            {
                if (_lblYSJE == null)
                {
                    _lblYSJE = GetLabel();
                }
                return _lblYSJE;
            }
            set { _lblYSJE = value; }
        }

        private Label _lblCacheMoney = null;
        public Label LblCacheMoney
        {
            get
            {
                if (_lblCacheMoney == null)
                {
                    _lblCacheMoney = GetLabel();
                }
                return _lblCacheMoney;
            }
            set { _lblCacheMoney = value; }
        }

        private TextBox _textBoxSFJE = null;
        public TextBox TextBoxSFJE
        {
            get
            {
                if (_textBoxSFJE == null)
                {
                    // Built read-only with no border; the handlers are attached only here, so a
                    // TextBox assigned through the setter does not get the double-click or Enter
                    // editing behaviour.
                    _textBoxSFJE = new TextBox()
                    {
                        Font = new Font("宋体", 18F),
                        BackColor = Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(249))))),
                        Margin = new Padding(6, 0, 0, 0),
                        Size = new Size(240, 32),
                        ForeColor = Color.Red,
                        TextAlign = HorizontalAlignment.Left,
                        BorderStyle = System.Windows.Forms.BorderStyle.None,
                        ReadOnly = true
                    };

                    _textBoxSFJE.MouseDoubleClick += new MouseEventHandler(_textBoxSFJE_MouseDoubleClick);
                    _textBoxSFJE.KeyDown += new KeyEventHandler(_textBoxSFJE_KeyDown);
                }
                return _textBoxSFJE;
            }
            set { _textBoxSFJE = value; }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal DecimalSFJE
        {
            get
            {
                decimal d;
                // Strips the "元" suffix and parses the rest, so "12.50 元" reads as 12.50 (the
                // leftover space is allowed by default parsing); unparseable or empty text reads
                // as 0.00 rather than throwing.
                if (decimal.TryParse(TextBoxSFJE.Text.Replace("元", ""), out d))
                {
                    return d;
                }
                else
                {
                    return 0.00M;
                }
            }
            set
            {
                if (TextBoxSFJE.InvokeRequired)
                {
                    TextBoxSFJE.Invoke(new Action(() =>
                    {
                        // Always writes two decimals plus " 元", for example 12.5 becomes "12.50
                        // 元", which the getter can parse back.
                        TextBoxSFJE.Text = value.ToString("0.00") + " 元";
                    }));
                }
                else
                {
                    TextBoxSFJE.Text = value.ToString("0.00") + " 元";
                }
            }
        }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal DecimalCacheMoney { get { decimal d; if (decimal.TryParse(LblCacheMoney.Text.Replace("元", ""), out d)) { return d; } else { return 0.00M; } } set { if (LblCacheMoney.InvokeRequired) { LblCacheMoney.Invoke(new Action(() => { LblCacheMoney.Text = value.ToString("0.00") + " 元"; })); } else { LblCacheMoney.Text = value.ToString("0.00") + " 元"; } } }


        /// <summary>
        /// Same text-to-decimal round trip as DecimalSFJE, but backed by LblYSJE.
        /// </summary>
        public decimal DecimalYSJE
        {
            get
            {
                decimal d;
                if (decimal.TryParse(LblYSJE.Text.Replace("元", ""), out d))
                {
                    return d;
                }
                else
                {
                    return 0.00M;
                }
            }
            set
            {
                if (LblYSJE.InvokeRequired)
                {
                    LblYSJE.Invoke(new Action(() =>
                    {
                        LblYSJE.Text = value.ToString("0.00") + " 元";
                    }));
                }
                else
                {
                    LblYSJE.Text = value.ToString("0.00") + " 元";
                }
            }
        }

        private ComboBox _comBoxDiscount = null;
        /// <summary>
        /// Pick-only list, so the user cannot type a discount that is not among the items.
        /// </summary>
        public ComboBox ComboxDiscount { get { if (_comBoxDiscount == null) { _comBoxDiscount = GetComboBox(); _comBoxDiscount.DropDownStyle = ComboBoxStyle.DropDownList; } return _comBoxDiscount; } set { _comBoxDiscount = value; } }

        private ComboBox _comboxFreeReason = null;
        /// <summary>
        /// Left at the default DropDown style, so a free reason can be typed as well as picked.
        /// </summary>
        public ComboBox ComboxFreeReason { get { if (_comboxFreeReason == null) { _comboxFreeReason = GetComboBox(); } return _comboxFreeReason; } set { _comboxFreeReason = value; } }

        private ComboBox _comboxPaymentTypes = null;
        public ComboBox ComboxPaymentTypes { get { if (_comboxPaymentTypes == null) { _comboxPaymentTypes = GetComboBox(); _comboxPaymentTypes.DropDownStyle = ComboBoxStyle.DropDownList; } return _comboxPaymentTypes; } set { _comboxPaymentTypes = value; } }

        private TextBox _textBoxQR = null;
        public TextBox TextBoxQR
        {
            get
            {
                if (_textBoxQR == null)
                {
                    // MaxLength 32 limits only what the user types; text assigned through StrQR is
                    // not cut to that length.
                    _textBoxQR = new TextBox() { Font = new Font("宋体", 16F), TextAlign = HorizontalAlignment.Left, MaxLength = 32, Margin = new System.Windows.Forms.Padding(6, 0, 0, 0), Width = 240 };
                }
                return _textBoxQR;
            }
            set { _textBoxQR = value; }
        }
        /// <summary>
        /// Reads TextBoxQR.Text directly and marshals writes to the UI thread like the money
        /// setters.
        /// </summary>
        public string StrQR { get { return TextBoxQR.Text; } set { if (TextBoxQR.InvokeRequired) { TextBoxQR.Invoke(new Action(() => { TextBoxQR.Text = value; })); } else { TextBoxQR.Text = value; } } }


        private Label GetLabel()
        {
            // AutoSize together with Dock Fill lets each label take its table cell; text sits
            // middle-left at 18pt.
            Label rv = new Label()
            {
                AutoSize = true,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Font = new System.Drawing.Font("宋体", 18F),
                Margin = new System.Windows.Forms.Padding(3, 0, 0, 0),
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft
            };
            return rv;
        }

        private ComboBox GetComboBox()
        {
            // Shared defaults for every combo box here; callers change width or style afterwards
            // as needed.
            ComboBox rv = new ComboBox()
            {
                BackColor = Color.White,
                Font = new Font("宋体", 18F),
                FormattingEnabled = true,
                Margin = new Padding(6, 0, 0, 0),
                Size = new Size(240, 30)
            };

            return rv;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Unlocking happens only from the read-only state, so a double-click while editing does
        /// nothing.
        /// </summary>
        private void _textBoxSFJE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
            if (tb != null && tb.ReadOnly)
            {
                double dMoney;
                // Big-amount mode needs the flag and an amount over the threshold; with a
                // threshold of 100, "150.00 元" parses to 150 and qualifies, while "80.00 元" or
                // unparseable text does not.
                bool bBigMoney = CR.PubVal.bBigMoneyModify && double.TryParse(tb.Text.Replace("元", ""), out dMoney) && dMoney > CR.PubVal.dblBigMoney;
                // The non-short-circuit | evaluates both operands, but bBigMoney is already
                // computed, so the result is simply "either condition allows editing".
                if (Model.PubVal.bSetTempMoney | bBigMoney)
                {
                    tb.ReadOnly = false;
                    tb.Font = new Font("宋体", 16F);
                    // The displayed amount is kept in Tag so Enter can restore it or log it as the
                    // old value; the box is then cleared for fresh input.
                    tb.Tag = tb.Text;
                    tb.Text = "";
                    tb.BorderStyle = BorderStyle.Fixed3D;
                }
            }
        }

        private void _textBoxSFJE_KeyDown(object sender, KeyEventArgs e)
        {
            System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
            // Only Enter on an unlocked box commits; other keys type normally, and nothing here
            // relocks the box without Enter.
            if (e.KeyCode == Keys.Return && tb != null && !tb.ReadOnly)
            {
                decimal d;
                if (decimal.TryParse(tb.Text, out d))
                {
                    // Uses d.ToString() rather than "0.00", so input "20" shows as "20 元";
                    // DecimalSFJE still parses it.
                    tb.Text = d.ToString() + " 元";
                    // Marks the charge as manually changed and logs the plate text with the old
                    // and new amounts.
                    this.strChangeCharge = "[手动更改收费金额]";
                    //write log           
                    LogManagement.WriteToFile(string.Format("车牌号码{0}人工修改收费金额[{1}]->[{2} 元]，最后以实际记录为准！", LblCPH.Text, tb.Tag, tb.Text), LogLevel.Info);
                }
                else
                {
                    // Empty or non-numeric input restores the text saved in Tag, so the amount
                    // reverts to what was shown before the double-click.
                    tb.Text = System.Convert.ToString(tb.Tag);
                }

                // Restores the 18pt borderless read-only look in both branches; clearing the
                // selection leaves no highlighted text behind.
                tb.Font = new System.Drawing.Font("宋体", 18F);
                tb.BorderStyle = BorderStyle.None;
                tb.ReadOnly = true;
                tb.SelectionLength = 0;
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// 优惠信息
    /// </summary>
    public class DiscountInfo
    {
        /// <summary>
        ///  类型
        /// </summary>
        public int Category { get; set; }

        /// <summary>
        /// 优惠券说明
        /// </summary>
        public string DiscountDesc { get; set; }

        /// <summary>
        /// 优惠券的要求说明，是否可以设置时长和每人限领几张
        /// </summary>
        public string DiscountDetails { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public string DiscountID { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountValue { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public string DiscountType { get; set; }
    }

    /// <summary>
    /// 优惠信息
    /// </summary>
    public class NDiscountInfo
    {
        /// <summary>
        /// 优惠类型,0固额 1比例 2自定义
        /// </summary>
        public int iType { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public double OfferValue { get; set; }

        /// <summary>
        /// 优惠类型0积分 1微信券 2支付宝券 3包月折扣券 4免费劵5元5
        /// </summary>
        public string strOfferType { get; set; }

        public decimal deciMoney { get; set; }

        /// <summary>
        /// 优惠券说明
        /// </summary>
        public string strDiscountDesc { get; set; }

        /// <summary>
        /// 优惠id
        /// </summary>
        public int DiscountID { get; set; }
    }
}
