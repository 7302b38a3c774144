/*
 * Lets a user view and change one camera's whitelist settings through a dialog form. On load it
 * queries the whitelist work mode and then the fuzzy-match mode through UI.CR.MyClass for the
 * camera in m_nCamId, and shows both in radio buttons and check boxes. Each of the two Set buttons
 * reads the controls back into one of the same two structs and sends it with the matching Net_Set
 * call, then reports failure or success in a message box. The CheckedChanged handlers of the
 * fuzzy-match check boxes keep exact matching apart from the other three options, and enable the
 * length radios only when ordinary-character matching is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Video.ZNYKTY14
{
    public class BlackWhiteListConfig : MaterialSkin.Controls.MaterialForm
    {
        /// <summary>
        /// Backing field for m_nCamId.
        /// </summary>
        private int nCamId;
        /// <summary>
        /// Static, so every instance of this form shares these two structs. They hold the last
        /// values queried or set, and each Set button sends its whole struct, including fields the
        /// form never changed.
        /// </summary>
        private static UI.CR.MyClass.T_WhiteListMode m_tWhiteListMode;
        private static UI.CR.MyClass.T_WLFuzzyMatch m_tWLFuzzyMatch;

        private System.Windows.Forms.GroupBox groupBox1;
        private MaterialSkin.Controls.ButtonEx buttonSet;
        private System.Windows.Forms.CheckBox checkBoxArmyPoliceEn;
        private System.Windows.Forms.RadioButton radioButtonDisable;
        private System.Windows.Forms.RadioButton radioButtonEnable;
        private System.Windows.Forms.RadioButton radioButtonOffline;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxSimilar;
        private System.Windows.Forms.CheckBox checkBoxFull;
        private System.Windows.Forms.RadioButton radioButtonS3;
        private System.Windows.Forms.RadioButton radioButtonS2;
        private System.Windows.Forms.RadioButton radioButtonS1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxOrdChar;
        private MaterialSkin.Controls.ButtonEx buttonSetMatch;
        private System.Windows.Forms.CheckBox checkBoxIgnCC;
        private System.ComponentModel.IContainer components = null;

        public BlackWhiteListConfig()
        {
            InitializeComponent();
          
        }

        /// <summary>
        /// Must be set before the form loads, since the Load handler passes it to both query calls
        /// and the Set buttons use it again.
        /// </summary>
        internal int m_nCamId
        {
            get { return nCamId; }
            set { nCamId = value; }
        }

        /// <summary>
        /// Runs the two queries in order. The fuzzy-match query is made only if the work-mode query
        /// succeeds.
        /// </summary>
        private void BlackWhiteListConfig_Load(object sender, EventArgs e)
        {         
            // A nonzero return means failure. In that case the controls keep their designer
            // defaults, and the struct keeps whatever it held before.
            int nRet = UI.CR.MyClass.Net_QueryWhiteListMode(m_nCamId, ref m_tWhiteListMode);
            if (nRet != 0)
            {
                MessageBox.Show("查询白名单工作模式失败!", "提示");
            }
            else
            {
                // A ucMode outside 1 to 3 leaves all three mode radios unchecked.
                this.radioButtonOffline.Checked = (m_tWhiteListMode.ucMode == 1);
                this.radioButtonEnable.Checked = (m_tWhiteListMode.ucMode == 2);
                this.radioButtonDisable.Checked = (m_tWhiteListMode.ucMode == 3);              

                this.checkBoxArmyPoliceEn.Checked = (m_tWhiteListMode.ucArmyPoliceEn == 1);

                nRet = UI.CR.MyClass.Net_QueryWLFuzzyMatchMode(m_nCamId, ref m_tWLFuzzyMatch);
                if (nRet != 0)
                {
                    MessageBox.Show("查询白名单模糊匹配信息失败!", "提示");
                }
                else
                {
                    // Decodes the same bit flags that buttonSetMatch builds: 0x01 for similar
                    // characters, 0x02 for ordinary characters, 0x04 for ignoring Chinese
                    // characters. For example, 6 is 0x02|0x04, so ordinary and ignore are checked.
                    // 0 and any value above 7 fall to exact matching.
                    switch (m_tWLFuzzyMatch.ucMatchMode)
                    {
                        case 0:
                            // The handler is called directly before Checked is set. Setting
                            // Checked to a value it already has raises no CheckedChanged, so this
                            // makes the clearing and disabling logic run in every case.
                            this.checkBoxFull_CheckedChanged(sender, e);
                            this.checkBoxFull.Checked = true;
                            break;
                        case 1:
                            this.checkBoxSimilar_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = true;

                            this.checkBoxOrdChar.Checked = false;
                            this.checkBoxIgnCC.Checked = false;
                            break;
                        case 2:
                            this.checkBoxOrdChar_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = false;
                            this.checkBoxOrdChar.Checked = true;
                            this.checkBoxIgnCC.Checked = false;
                            // A ucValue of 1 to 3 selects the matching length radio, and any other
                            // value falls back to S1. This is the same default that buttonSetMatch
                            // uses when no radio is selected.
                            switch (m_tWLFuzzyMatch.ucValue)
                            {
                                case 1:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                                case 2:
                                    radioButtonS2_CheckedChanged(sender, e);
                                    this.radioButtonS2.Checked = true;
                                    break;
                                case 3:
                                    radioButtonS3_CheckedChanged(sender, e);
                                    this.radioButtonS3.Checked = true;
                                    break;
                                default:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                            }
                            break;
                        // Value 4 has only the ignore bit, so no length radio is chosen and the
                        // radios keep their current state.
                        case 4:
                            this.checkBoxIgnCC_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = false;
                            this.checkBoxOrdChar.Checked = false;
                            this.checkBoxIgnCC.Checked = true;
                            break;
                        // Value 3 is 0x01|0x02, so similar and ordinary are checked and a length
                        // radio is restored.
                        case 3:
                            this.checkBoxSimilar_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = true;
                            this.checkBoxOrdChar.Checked = true;
                            this.checkBoxIgnCC.Checked = false;
                            switch (m_tWLFuzzyMatch.ucValue)
                            {
                                case 1:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                                case 2:
                                    radioButtonS2_CheckedChanged(sender, e);
                                    this.radioButtonS2.Checked = true;
                                    break;
                                case 3:
                                    radioButtonS3_CheckedChanged(sender, e);
                                    this.radioButtonS3.Checked = true;
                                    break;
                                default:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                            }
                            break;
                        case 5:
                            this.checkBoxSimilar_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = true;
                            this.checkBoxOrdChar.Checked = false;
                            this.checkBoxIgnCC.Checked = true;
                            break;
                        case 7:
                            this.checkBoxSimilar_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = true;
                            this.checkBoxOrdChar.Checked = true;
                            this.checkBoxIgnCC.Checked = true;
                            switch (m_tWLFuzzyMatch.ucValue)
                            {
                                case 1:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                                case 2:
                                    radioButtonS2_CheckedChanged(sender, e);
                                    this.radioButtonS2.Checked = true;
                                    break;
                                case 3:
                                    radioButtonS3_CheckedChanged(sender, e);
                                    this.radioButtonS3.Checked = true;
                                    break;
                                default:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                            }
                            break;
                        case 6:
                            this.checkBoxOrdChar_CheckedChanged(sender, e);
                            this.checkBoxSimilar.Checked = false;
                            this.checkBoxOrdChar.Checked = true;
                            this.checkBoxIgnCC.Checked = true;
                            switch (m_tWLFuzzyMatch.ucValue)
                            {
                                case 1:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                                case 2:
                                    radioButtonS2_CheckedChanged(sender, e);
                                    this.radioButtonS2.Checked = true;
                                    break;
                                case 3:
                                    radioButtonS3_CheckedChanged(sender, e);
                                    this.radioButtonS3.Checked = true;
                                    break;
                                default:
                                    radioButtonS1_CheckedChanged(sender, e);
                                    this.radioButtonS1.Checked = true;
                                    break;
                            }
                            break;
                        default:
                            this.checkBoxFull_CheckedChanged(sender, e);
                            this.checkBoxFull.Checked = true;
                            break;
                    }
                }

            }

        }

        /// <summary>
        /// Sends the work mode and the army/police flag. All other fields of m_tWhiteListMode go
        /// out as last queried or set.
        /// </summary>
        private void buttonSet_Click(object sender, EventArgs e)
        {
            // If no mode radio is checked, for example after an out-of-range ucMode at load,
            // ucMode keeps its previous value and that value is sent.
            if (this.radioButtonOffline.Checked)
            {
                m_tWhiteListMode.ucMode = 1;
            }
            else if (this.radioButtonEnable.Checked)
            {
                m_tWhiteListMode.ucMode = 2;
            }
            else if (this.radioButtonDisable.Checked)
            {
                m_tWhiteListMode.ucMode = 3;
            }            

            // Stored as a byte: 1 when checked, otherwise 0.
            m_tWhiteListMode.ucArmyPoliceEn = (byte)(this.checkBoxArmyPoliceEn.Checked == true ? 1 : 0);

            int nRet = UI.CR.MyClass.Net_SetWhiteListMode(m_nCamId, ref m_tWhiteListMode);
            if (nRet != 0)
            {
                MessageBox.Show("设置失败!", "提示");
            }
            else
            {
                MessageBox.Show("设置成功!", "提示");
            }
        }

        /// <summary>
        /// Checking exact matching clears the three fuzzy options and the length radios, and
        /// disables the radios. Each Checked assignment that changes a value raises that box's
        /// handler, and those handlers set checkBoxFull to false. The final test therefore checks
        /// Full again once all three options are off.
        /// </summary>
        private void checkBoxFull_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxSimilar.Checked = false;
            this.checkBoxOrdChar.Checked = false;
            this.checkBoxIgnCC.Checked = false;

            this.radioButtonS1.Checked = false;
            this.radioButtonS2.Checked = false;
            this.radioButtonS3.Checked = false;
            this.radioButtonS1.Enabled = false;
            this.radioButtonS2.Enabled = false;
            this.radioButtonS3.Enabled = false;

            if (!this.checkBoxSimilar.Checked && !this.checkBoxOrdChar.Checked && !this.checkBoxIgnCC.Checked)
            {
                this.checkBoxFull.Checked = true;
            }
        }

        /// <summary>
        /// Clears exact matching. If neither of the other two fuzzy options is checked, Similar is
        /// checked again, so unchecking it while it is the only fuzzy option leaves it checked.
        /// </summary>
        private void checkBoxSimilar_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxFull.Checked = false;            

            if (!this.checkBoxOrdChar.Checked && !this.checkBoxIgnCC.Checked)
            {
                this.checkBoxSimilar.Checked = true;
            }
        }

        /// <summary>
        /// Clears exact matching and makes sure one length radio is selected. S1 is the default,
        /// matching the ucValue fallback of 1.
        /// </summary>
        private void checkBoxOrdChar_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxFull.Checked = false;
            if (!this.radioButtonS1.Checked && !this.radioButtonS2.Checked && !this.radioButtonS3.Checked)
            {
                this.radioButtonS1.Checked = true;
            }         

            // Like the Similar handler, this keeps ordinary-character matching checked when it is
            // the only fuzzy option left.
            if (!this.checkBoxSimilar.Checked && !this.checkBoxIgnCC.Checked)
            {
                this.checkBoxOrdChar.Checked = true;
            }
            // The length radios are usable only while ordinary-character matching is checked,
            // because buttonSetMatch reads them only in that case.
            if (this.checkBoxOrdChar.Checked)
            {
                this.radioButtonS1.Enabled = true;
                this.radioButtonS2.Enabled = true;
                this.radioButtonS3.Enabled = true;
            }
            else
            {
                this.radioButtonS1.Enabled = false;
                this.radioButtonS2.Enabled = false;
                this.radioButtonS3.Enabled = false;
            }
        }

        /// <summary>
        /// Clears exact matching, and keeps ignore checked when it is the only fuzzy option left.
        /// </summary>
        private void checkBoxIgnCC_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxFull.Checked = false;
            if (!this.checkBoxSimilar.Checked && !this.checkBoxOrdChar.Checked)
            {
                this.checkBoxIgnCC.Checked = true;
            }
        }

        /// <summary>
        /// Empty handlers. Load still calls them before setting each radio.
        /// </summary>
        private void radioButtonS1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void radioButtonS2_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void radioButtonS3_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Builds ucMatchMode from the check boxes and sends the whole m_tWLFuzzyMatch struct.
        /// </summary>
        private void buttonSetMatch_Click(object sender, EventArgs e)
        {
            if (this.checkBoxFull.Checked)
            {
                m_tWLFuzzyMatch.ucMatchMode = 0;
            }
            else
            {
                // Starts from 0 and ORs in one bit per checked option. For example, Similar plus
                // ignore gives 0x01|0x04 = 5, and all three give 7. If no option is checked, 0 is
                // sent, the same value as exact matching.
                m_tWLFuzzyMatch.ucMatchMode = 0;

                if (this.checkBoxSimilar.Checked)
                {
                    m_tWLFuzzyMatch.ucMatchMode |= 0x01;
                }
                // ucValue is written only in this branch. When ordinary-character matching is off,
                // the previous ucValue is sent unchanged.
                if (this.checkBoxOrdChar.Checked)
                {
                    m_tWLFuzzyMatch.ucMatchMode |= 0x02;

                    if (this.radioButtonS1.Checked)
                    {
                        m_tWLFuzzyMatch.ucValue = 1;
                    }
                    else if (this.radioButtonS2.Checked)
                    {
                        m_tWLFuzzyMatch.ucValue = 2;
                    }
                    else if (this.radioButtonS3.Checked)
                    {
                        m_tWLFuzzyMatch.ucValue = 3;
                    }
                    else
                    {
                        m_tWLFuzzyMatch.ucValue = 1;
                    }
                }
                if (this.checkBoxIgnCC.Checked)
                {
                    m_tWLFuzzyMatch.ucMatchMode |= 0x04;
                }
            }

            int nRet = UI.CR.MyClass.Net_SetWLFuzzyMatchMode(m_nCamId, ref m_tWLFuzzyMatch);
            if (nRet != 0)
            {
                MessageBox.Show("设置失败!", "提示");
            }
            else
            {
                MessageBox.Show("设置成功!", "提示");
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. The three mode radios and the army/police box
        /// have no handlers and are read only in buttonSet_Click. S1 to S3 sit in groupBox2, so
        /// WinForms treats them as one exclusive group separate from the three mode radios in
        /// groupBox1.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSet = new MaterialSkin.Controls.ButtonEx();
            this.checkBoxArmyPoliceEn = new System.Windows.Forms.CheckBox();
            this.radioButtonDisable = new System.Windows.Forms.RadioButton();
            this.radioButtonEnable = new System.Windows.Forms.RadioButton();
            this.radioButtonOffline = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSetMatch = new MaterialSkin.Controls.ButtonEx();
            this.checkBoxIgnCC = new System.Windows.Forms.CheckBox();
            this.radioButtonS3 = new System.Windows.Forms.RadioButton();
            this.radioButtonS2 = new System.Windows.Forms.RadioButton();
            this.radioButtonS1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxOrdChar = new System.Windows.Forms.CheckBox();
            this.checkBoxSimilar = new System.Windows.Forms.CheckBox();
            this.checkBoxFull = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonSet);
            this.groupBox1.Controls.Add(this.checkBoxArmyPoliceEn);
            this.groupBox1.Controls.Add(this.radioButtonDisable);
            this.groupBox1.Controls.Add(this.radioButtonEnable);
            this.groupBox1.Controls.Add(this.radioButtonOffline);
            this.groupBox1.Location = new System.Drawing.Point(3, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(581, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "白名单模式";
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(486, 27);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 23);
            this.buttonSet.TabIndex = 4;
            this.buttonSet.Text = "设置";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // checkBoxArmyPoliceEn
            // 
            this.checkBoxArmyPoliceEn.AutoSize = true;
            this.checkBoxArmyPoliceEn.Location = new System.Drawing.Point(353, 31);
            this.checkBoxArmyPoliceEn.Name = "checkBoxArmyPoliceEn";
            this.checkBoxArmyPoliceEn.Size = new System.Drawing.Size(108, 16);
            this.checkBoxArmyPoliceEn.TabIndex = 3;
            this.checkBoxArmyPoliceEn.Text = "军警牌自动放行";
            this.checkBoxArmyPoliceEn.UseVisualStyleBackColor = true;
            // 
            // radioButtonDisable
            // 
            this.radioButtonDisable.AutoSize = true;
            this.radioButtonDisable.Location = new System.Drawing.Point(229, 31);
            this.radioButtonDisable.Name = "radioButtonDisable";
            this.radioButtonDisable.Size = new System.Drawing.Size(95, 16);
            this.radioButtonDisable.TabIndex = 2;
            this.radioButtonDisable.TabStop = true;
            this.radioButtonDisable.Text = "白名单不使能";
            this.radioButtonDisable.UseVisualStyleBackColor = true;
            // 
            // radioButtonEnable
            // 
            this.radioButtonEnable.AutoSize = true;
            this.radioButtonEnable.Location = new System.Drawing.Point(114, 31);
            this.radioButtonEnable.Name = "radioButtonEnable";
            this.radioButtonEnable.Size = new System.Drawing.Size(83, 16);
            this.radioButtonEnable.TabIndex = 1;
            this.radioButtonEnable.TabStop = true;
            this.radioButtonEnable.Text = "白名单使能";
            this.radioButtonEnable.UseVisualStyleBackColor = true;
            // 
            // radioButtonOffline
            // 
            this.radioButtonOffline.AutoSize = true;
            this.radioButtonOffline.Location = new System.Drawing.Point(18, 31);
            this.radioButtonOffline.Name = "radioButtonOffline";
            this.radioButtonOffline.Size = new System.Drawing.Size(71, 16);
            this.radioButtonOffline.TabIndex = 0;
            this.radioButtonOffline.TabStop = true;
            this.radioButtonOffline.Text = "脱机使能";
            this.radioButtonOffline.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.buttonSetMatch);
            this.groupBox2.Controls.Add(this.checkBoxIgnCC);
            this.groupBox2.Controls.Add(this.radioButtonS3);
            this.groupBox2.Controls.Add(this.radioButtonS2);
            this.groupBox2.Controls.Add(this.radioButtonS1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.checkBoxOrdChar);
            this.groupBox2.Controls.Add(this.checkBoxSimilar);
            this.groupBox2.Controls.Add(this.checkBoxFull);
            this.groupBox2.Location = new System.Drawing.Point(3, 131);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(581, 159);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "白名单模糊匹配";
            // 
            // buttonSetMatch
            // 
            this.buttonSetMatch.Location = new System.Drawing.Point(486, 127);
            this.buttonSetMatch.Name = "buttonSetMatch";
            this.buttonSetMatch.Size = new System.Drawing.Size(75, 23);
            this.buttonSetMatch.TabIndex = 8;
            this.buttonSetMatch.Text = "设置";
            this.buttonSetMatch.UseVisualStyleBackColor = true;
            this.buttonSetMatch.Click += new System.EventHandler(this.buttonSetMatch_Click);
            // 
            // checkBoxIgnCC
            // 
            this.checkBoxIgnCC.AutoSize = true;
            this.checkBoxIgnCC.Location = new System.Drawing.Point(18, 125);
            this.checkBoxIgnCC.Name = "checkBoxIgnCC";
            this.checkBoxIgnCC.Size = new System.Drawing.Size(72, 16);
            this.checkBoxIgnCC.TabIndex = 7;
            this.checkBoxIgnCC.Text = "忽略汉字";
            this.checkBoxIgnCC.UseVisualStyleBackColor = true;
            this.checkBoxIgnCC.CheckedChanged += new System.EventHandler(this.checkBoxIgnCC_CheckedChanged);
            // 
            // radioButtonS3
            // 
            this.radioButtonS3.AutoSize = true;
            this.radioButtonS3.Location = new System.Drawing.Point(318, 89);
            this.radioButtonS3.Name = "radioButtonS3";
            this.radioButtonS3.Size = new System.Drawing.Size(29, 16);
            this.radioButtonS3.TabIndex = 6;
            this.radioButtonS3.TabStop = true;
            this.radioButtonS3.Text = "3";
            this.radioButtonS3.UseVisualStyleBackColor = true;
            this.radioButtonS3.CheckedChanged += new System.EventHandler(this.radioButtonS3_CheckedChanged);
            // 
            // radioButtonS2
            // 
            this.radioButtonS2.AutoSize = true;
            this.radioButtonS2.Location = new System.Drawing.Point(271, 89);
            this.radioButtonS2.Name = "radioButtonS2";
            this.radioButtonS2.Size = new System.Drawing.Size(29, 16);
            this.radioButtonS2.TabIndex = 5;
            this.radioButtonS2.TabStop = true;
            this.radioButtonS2.Text = "2";
            this.radioButtonS2.UseVisualStyleBackColor = true;
            this.radioButtonS2.CheckedChanged += new System.EventHandler(this.radioButtonS2_CheckedChanged);
            // 
            // radioButtonS1
            // 
            this.radioButtonS1.AutoSize = true;
            this.radioButtonS1.Location = new System.Drawing.Point(229, 89);
            this.radioButtonS1.Name = "radioButtonS1";
            this.radioButtonS1.Size = new System.Drawing.Size(29, 16);
            this.radioButtonS1.TabIndex = 4;
            this.radioButtonS1.TabStop = true;
            this.radioButtonS1.Text = "1";
            this.radioButtonS1.UseVisualStyleBackColor = true;
            this.radioButtonS1.CheckedChanged += new System.EventHandler(this.radioButtonS1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "允许误识别长度";
            // 
            // checkBoxOrdChar
            // 
            this.checkBoxOrdChar.AutoSize = true;
            this.checkBoxOrdChar.Location = new System.Drawing.Point(18, 89);
            this.checkBoxOrdChar.Name = "checkBoxOrdChar";
            this.checkBoxOrdChar.Size = new System.Drawing.Size(72, 16);
            this.checkBoxOrdChar.TabIndex = 2;
            this.checkBoxOrdChar.Text = "普通字符";
            this.checkBoxOrdChar.UseVisualStyleBackColor = true;
            this.checkBoxOrdChar.CheckedChanged += new System.EventHandler(this.checkBoxOrdChar_CheckedChanged);
            // 
            // checkBoxSimilar
            // 
            this.checkBoxSimilar.AutoSize = true;
            this.checkBoxSimilar.Location = new System.Drawing.Point(18, 53);
            this.checkBoxSimilar.Name = "checkBoxSimilar";
            this.checkBoxSimilar.Size = new System.Drawing.Size(282, 16);
            this.checkBoxSimilar.TabIndex = 1;
            this.checkBoxSimilar.Text = "相似字符比配(包括：Z-7 T-1 0-D 8-B 0-Q E-F)";
            this.checkBoxSimilar.UseVisualStyleBackColor = true;
            this.checkBoxSimilar.CheckedChanged += new System.EventHandler(this.checkBoxSimilar_CheckedChanged);
            // 
            // checkBoxFull
            // 
            this.checkBoxFull.AutoSize = true;
            this.checkBoxFull.Location = new System.Drawing.Point(18, 21);
            this.checkBoxFull.Name = "checkBoxFull";
            this.checkBoxFull.Size = new System.Drawing.Size(168, 16);
            this.checkBoxFull.TabIndex = 0;
            this.checkBoxFull.Text = "精确匹配(车牌号完全匹配)";
            this.checkBoxFull.UseVisualStyleBackColor = true;
            this.checkBoxFull.CheckedChanged += new System.EventHandler(this.checkBoxFull_CheckedChanged);
            // 
            // BlackWhiteListConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 319);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "BlackWhiteListConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "白名单配置";
            this.Load += new System.EventHandler(this.BlackWhiteListConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
