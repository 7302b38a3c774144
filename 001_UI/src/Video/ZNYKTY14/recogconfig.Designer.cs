using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Video.ZNYKTY14
{
    partial class RecogConfig : MaterialSkin.Controls.MaterialForm
    {
        private int nCamId;

        private static String[] m_szPlateDefaultWord                 =   {"京",     "津",     "沪",     "渝",     "冀",     "晋",    //0-5
                                                                         "辽",     "吉",     "黑",     "苏",     "浙",     "皖",    //6-11
                                                                         "闽",     "赣",     "鲁",     "豫",     "鄂",     "湘",    //12-17
                                                                         "粤",     "琼",     "川",     "贵",     "云",     "陕",    //18-23
                                                                         "甘",     "宁",     "青",     "藏",     "桂",     "蒙",    //24-29
											                             "新",     "全国"};                                          //30-31
        private static String[] szPlateDirection                     =   {"去向",   "来向",   "双向"};                              //0-2
        private static String[] szGrabQuality                        =   {"0秒",  "15秒",   "30秒",   "45秒",    "60秒",   "90秒"};    //0-5
        private static Byte[]   byteGrabQualityVal                   =   {0,            15,       30 ,       45 ,       60 ,      90 };        
        private static String[] szDetectMode                         =   {"线圈",       "视频",   "线圈+视频"};                        //0-2
        private static Byte[]   byteDetectMode                       =   {0,           2,         3}; 

        private static String[]  szLoopDetectMode                    =   {"断开有车",   "闭合有车","高电平有车","低电平有车"};          //0-3
        private static Byte[]    m_ucLocalCity                       =   new Byte[25];
        private static UInt32[]  m_uiPlateDefaultWord                =   new UInt32[32];

        private static  UI.CR.MyClass.T_VehicleVAFunSetup m_tVehicleVAFunSetup;
        private static  UI.CR.MyClass.T_DetectPlateType   m_tDetectPlateType;
        private static  UI.CR.MyClass.T_DetectModeSetup   m_tDetectModeSetup;
        private static  UI.CR.MyClass.T_LoopParamSetup    m_tLoopParamSetup;


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMaxPlateW = new System.Windows.Forms.TextBox();
            this.textBoxMinPlateW = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxCpTimeInterval = new System.Windows.Forms.ComboBox();
            this.comboBoxPlateDirection = new System.Windows.Forms.ComboBox();
            this.comboBoxLocalCity = new System.Windows.Forms.ComboBox();
            this.comboBoxPlateDefaultWord = new System.Windows.Forms.ComboBox();
            this.buttonRecogConfig = new MaterialSkin.Controls.ButtonEx();
            this.checkBoxPlateRealTimeShowEn = new System.Windows.Forms.CheckBox();
            this.checkBoxPolicePlate = new System.Windows.Forms.CheckBox();
            this.checkBoxRecRegShowEn = new System.Windows.Forms.CheckBox();
            this.checkBoxPlateFeature = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonDetectPlateType = new MaterialSkin.Controls.ButtonEx();
            this.checkBoxShiGuanPlate = new System.Windows.Forms.CheckBox();
            this.checkBoxGangAoPlate = new System.Windows.Forms.CheckBox();
            this.checkBoxBlackPlate = new System.Windows.Forms.CheckBox();
            this.checkBoxWuJingPlate = new System.Windows.Forms.CheckBox();
            this.checkBoxJingChePlate = new System.Windows.Forms.CheckBox();
            this.checkBoxJunChePlate = new System.Windows.Forms.CheckBox();
            this.checkBoxJiaoLianPlate = new System.Windows.Forms.CheckBox();
            this.checkBoxYellowPlate = new System.Windows.Forms.CheckBox();
            this.checkBoxBluePlate = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new MaterialSkin.Controls.ButtonEx();
            this.textBoxLoopInterval = new System.Windows.Forms.TextBox();
            this.labelLoopInterval = new System.Windows.Forms.Label();
            this.comboBoxLoopDetectMode = new System.Windows.Forms.ComboBox();
            this.labelLoopDetectMode = new System.Windows.Forms.Label();
            this.comboBoxDetectMode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxMaxPlateW);
            this.groupBox1.Controls.Add(this.textBoxMinPlateW);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBoxCpTimeInterval);
            this.groupBox1.Controls.Add(this.comboBoxPlateDirection);
            this.groupBox1.Controls.Add(this.comboBoxLocalCity);
            this.groupBox1.Controls.Add(this.comboBoxPlateDefaultWord);
            this.groupBox1.Controls.Add(this.buttonRecogConfig);
            this.groupBox1.Controls.Add(this.checkBoxPlateRealTimeShowEn);
            this.groupBox1.Controls.Add(this.checkBoxPolicePlate);
            this.groupBox1.Controls.Add(this.checkBoxRecRegShowEn);
            this.groupBox1.Controls.Add(this.checkBoxPlateFeature);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(249, 314);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "识别配置";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(145, 247);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "-";
            // 
            // textBoxMaxPlateW
            // 
            this.textBoxMaxPlateW.Location = new System.Drawing.Point(164, 244);
            this.textBoxMaxPlateW.Name = "textBoxMaxPlateW";
            this.textBoxMaxPlateW.ReadOnly = true;
            this.textBoxMaxPlateW.Size = new System.Drawing.Size(55, 21);
            this.textBoxMaxPlateW.TabIndex = 15;
            // 
            // textBoxMinPlateW
            // 
            this.textBoxMinPlateW.Location = new System.Drawing.Point(79, 244);
            this.textBoxMinPlateW.Name = "textBoxMinPlateW";
            this.textBoxMinPlateW.ReadOnly = true;
            this.textBoxMinPlateW.Size = new System.Drawing.Size(55, 21);
            this.textBoxMinPlateW.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 247);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "车牌大小";
            // 
            // comboBoxCpTimeInterval
            // 
            this.comboBoxCpTimeInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCpTimeInterval.FormattingEnabled = true;
            this.comboBoxCpTimeInterval.Location = new System.Drawing.Point(123, 106);
            this.comboBoxCpTimeInterval.Name = "comboBoxCpTimeInterval";
            this.comboBoxCpTimeInterval.Size = new System.Drawing.Size(121, 20);
            this.comboBoxCpTimeInterval.TabIndex = 12;
            // 
            // comboBoxPlateDirection
            // 
            this.comboBoxPlateDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlateDirection.FormattingEnabled = true;
            this.comboBoxPlateDirection.Location = new System.Drawing.Point(123, 78);
            this.comboBoxPlateDirection.Name = "comboBoxPlateDirection";
            this.comboBoxPlateDirection.Size = new System.Drawing.Size(121, 20);
            this.comboBoxPlateDirection.TabIndex = 11;
            // 
            // comboBoxLocalCity
            // 
            this.comboBoxLocalCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocalCity.FormattingEnabled = true;
            this.comboBoxLocalCity.Location = new System.Drawing.Point(123, 49);
            this.comboBoxLocalCity.Name = "comboBoxLocalCity";
            this.comboBoxLocalCity.Size = new System.Drawing.Size(121, 20);
            this.comboBoxLocalCity.TabIndex = 10;
            // 
            // comboBoxPlateDefaultWord
            // 
            this.comboBoxPlateDefaultWord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlateDefaultWord.FormattingEnabled = true;
            this.comboBoxPlateDefaultWord.Location = new System.Drawing.Point(123, 22);
            this.comboBoxPlateDefaultWord.Name = "comboBoxPlateDefaultWord";
            this.comboBoxPlateDefaultWord.Size = new System.Drawing.Size(121, 20);
            this.comboBoxPlateDefaultWord.TabIndex = 9;
            // 
            // buttonRecogConfig
            // 
            this.buttonRecogConfig.Location = new System.Drawing.Point(174, 282);
            this.buttonRecogConfig.Name = "buttonRecogConfig";
            this.buttonRecogConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonRecogConfig.TabIndex = 8;
            this.buttonRecogConfig.Text = "确定";
            this.buttonRecogConfig.UseVisualStyleBackColor = true;
            this.buttonRecogConfig.Click += new System.EventHandler(this.buttonRecogConfig_Click);
            // 
            // checkBoxPlateRealTimeShowEn
            // 
            this.checkBoxPlateRealTimeShowEn.AutoSize = true;
            this.checkBoxPlateRealTimeShowEn.Location = new System.Drawing.Point(20, 209);
            this.checkBoxPlateRealTimeShowEn.Name = "checkBoxPlateRealTimeShowEn";
            this.checkBoxPlateRealTimeShowEn.Size = new System.Drawing.Size(96, 16);
            this.checkBoxPlateRealTimeShowEn.TabIndex = 7;
            this.checkBoxPlateRealTimeShowEn.Text = "显示实时车牌";
            this.checkBoxPlateRealTimeShowEn.UseVisualStyleBackColor = true;
            // 
            // checkBoxPolicePlate
            // 
            this.checkBoxPolicePlate.AutoSize = true;
            this.checkBoxPolicePlate.Location = new System.Drawing.Point(20, 186);
            this.checkBoxPolicePlate.Name = "checkBoxPolicePlate";
            this.checkBoxPolicePlate.Size = new System.Drawing.Size(96, 16);
            this.checkBoxPolicePlate.TabIndex = 6;
            this.checkBoxPolicePlate.Text = "输出武警汉字";
            this.checkBoxPolicePlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxRecRegShowEn
            // 
            this.checkBoxRecRegShowEn.AutoSize = true;
            this.checkBoxRecRegShowEn.Location = new System.Drawing.Point(20, 163);
            this.checkBoxRecRegShowEn.Name = "checkBoxRecRegShowEn";
            this.checkBoxRecRegShowEn.Size = new System.Drawing.Size(108, 16);
            this.checkBoxRecRegShowEn.TabIndex = 5;
            this.checkBoxRecRegShowEn.Text = "显示车牌识别区";
            this.checkBoxRecRegShowEn.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlateFeature
            // 
            this.checkBoxPlateFeature.AutoSize = true;
            this.checkBoxPlateFeature.Location = new System.Drawing.Point(20, 140);
            this.checkBoxPlateFeature.Name = "checkBoxPlateFeature";
            this.checkBoxPlateFeature.Size = new System.Drawing.Size(72, 16);
            this.checkBoxPlateFeature.TabIndex = 4;
            this.checkBoxPlateFeature.Text = "车牌特写";
            this.checkBoxPlateFeature.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "同一辆车抓拍间隔";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "抓拍方向";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "默认城市";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "默认省份";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.buttonDetectPlateType);
            this.groupBox2.Controls.Add(this.checkBoxShiGuanPlate);
            this.groupBox2.Controls.Add(this.checkBoxGangAoPlate);
            this.groupBox2.Controls.Add(this.checkBoxBlackPlate);
            this.groupBox2.Controls.Add(this.checkBoxWuJingPlate);
            this.groupBox2.Controls.Add(this.checkBoxJingChePlate);
            this.groupBox2.Controls.Add(this.checkBoxJunChePlate);
            this.groupBox2.Controls.Add(this.checkBoxJiaoLianPlate);
            this.groupBox2.Controls.Add(this.checkBoxYellowPlate);
            this.groupBox2.Controls.Add(this.checkBoxBluePlate);
            this.groupBox2.Location = new System.Drawing.Point(280, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(223, 133);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "识别类型";
            // 
            // buttonDetectPlateType
            // 
            this.buttonDetectPlateType.Location = new System.Drawing.Point(131, 99);
            this.buttonDetectPlateType.Name = "buttonDetectPlateType";
            this.buttonDetectPlateType.Size = new System.Drawing.Size(75, 23);
            this.buttonDetectPlateType.TabIndex = 9;
            this.buttonDetectPlateType.Text = "确定";
            this.buttonDetectPlateType.UseVisualStyleBackColor = true;
            this.buttonDetectPlateType.Click += new System.EventHandler(this.buttonDetectPlateType_Click);
            // 
            // checkBoxShiGuanPlate
            // 
            this.checkBoxShiGuanPlate.AutoSize = true;
            this.checkBoxShiGuanPlate.Location = new System.Drawing.Point(152, 70);
            this.checkBoxShiGuanPlate.Name = "checkBoxShiGuanPlate";
            this.checkBoxShiGuanPlate.Size = new System.Drawing.Size(60, 16);
            this.checkBoxShiGuanPlate.TabIndex = 8;
            this.checkBoxShiGuanPlate.Text = "使馆牌";
            this.checkBoxShiGuanPlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxGangAoPlate
            // 
            this.checkBoxGangAoPlate.AutoSize = true;
            this.checkBoxGangAoPlate.Location = new System.Drawing.Point(82, 70);
            this.checkBoxGangAoPlate.Name = "checkBoxGangAoPlate";
            this.checkBoxGangAoPlate.Size = new System.Drawing.Size(60, 16);
            this.checkBoxGangAoPlate.TabIndex = 7;
            this.checkBoxGangAoPlate.Text = "港澳牌";
            this.checkBoxGangAoPlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxBlackPlate
            // 
            this.checkBoxBlackPlate.AutoSize = true;
            this.checkBoxBlackPlate.Location = new System.Drawing.Point(14, 70);
            this.checkBoxBlackPlate.Name = "checkBoxBlackPlate";
            this.checkBoxBlackPlate.Size = new System.Drawing.Size(48, 16);
            this.checkBoxBlackPlate.TabIndex = 6;
            this.checkBoxBlackPlate.Text = "黑牌";
            this.checkBoxBlackPlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxWuJingPlate
            // 
            this.checkBoxWuJingPlate.AutoSize = true;
            this.checkBoxWuJingPlate.Location = new System.Drawing.Point(152, 48);
            this.checkBoxWuJingPlate.Name = "checkBoxWuJingPlate";
            this.checkBoxWuJingPlate.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWuJingPlate.TabIndex = 5;
            this.checkBoxWuJingPlate.Text = "武警牌";
            this.checkBoxWuJingPlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxJingChePlate
            // 
            this.checkBoxJingChePlate.AutoSize = true;
            this.checkBoxJingChePlate.Location = new System.Drawing.Point(82, 48);
            this.checkBoxJingChePlate.Name = "checkBoxJingChePlate";
            this.checkBoxJingChePlate.Size = new System.Drawing.Size(48, 16);
            this.checkBoxJingChePlate.TabIndex = 4;
            this.checkBoxJingChePlate.Text = "警牌";
            this.checkBoxJingChePlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxJunChePlate
            // 
            this.checkBoxJunChePlate.AutoSize = true;
            this.checkBoxJunChePlate.Location = new System.Drawing.Point(14, 48);
            this.checkBoxJunChePlate.Name = "checkBoxJunChePlate";
            this.checkBoxJunChePlate.Size = new System.Drawing.Size(48, 16);
            this.checkBoxJunChePlate.TabIndex = 3;
            this.checkBoxJunChePlate.Text = "军牌";
            this.checkBoxJunChePlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxJiaoLianPlate
            // 
            this.checkBoxJiaoLianPlate.AutoSize = true;
            this.checkBoxJiaoLianPlate.Location = new System.Drawing.Point(152, 26);
            this.checkBoxJiaoLianPlate.Name = "checkBoxJiaoLianPlate";
            this.checkBoxJiaoLianPlate.Size = new System.Drawing.Size(60, 16);
            this.checkBoxJiaoLianPlate.TabIndex = 2;
            this.checkBoxJiaoLianPlate.Text = "教练牌";
            this.checkBoxJiaoLianPlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxYellowPlate
            // 
            this.checkBoxYellowPlate.AutoSize = true;
            this.checkBoxYellowPlate.Location = new System.Drawing.Point(82, 26);
            this.checkBoxYellowPlate.Name = "checkBoxYellowPlate";
            this.checkBoxYellowPlate.Size = new System.Drawing.Size(48, 16);
            this.checkBoxYellowPlate.TabIndex = 1;
            this.checkBoxYellowPlate.Text = "黄牌";
            this.checkBoxYellowPlate.UseVisualStyleBackColor = true;
            // 
            // checkBoxBluePlate
            // 
            this.checkBoxBluePlate.AutoSize = true;
            this.checkBoxBluePlate.Location = new System.Drawing.Point(14, 26);
            this.checkBoxBluePlate.Name = "checkBoxBluePlate";
            this.checkBoxBluePlate.Size = new System.Drawing.Size(48, 16);
            this.checkBoxBluePlate.TabIndex = 0;
            this.checkBoxBluePlate.Text = "蓝牌";
            this.checkBoxBluePlate.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.textBoxLoopInterval);
            this.groupBox3.Controls.Add(this.labelLoopInterval);
            this.groupBox3.Controls.Add(this.comboBoxLoopDetectMode);
            this.groupBox3.Controls.Add(this.labelLoopDetectMode);
            this.groupBox3.Controls.Add(this.comboBoxDetectMode);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Location = new System.Drawing.Point(280, 197);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(223, 174);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "检测模式设置";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(131, 142);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxLoopInterval
            // 
            this.textBoxLoopInterval.Location = new System.Drawing.Point(71, 99);
            this.textBoxLoopInterval.Name = "textBoxLoopInterval";
            this.textBoxLoopInterval.Size = new System.Drawing.Size(121, 21);
            this.textBoxLoopInterval.TabIndex = 17;
            // 
            // labelLoopInterval
            // 
            this.labelLoopInterval.AutoSize = true;
            this.labelLoopInterval.Location = new System.Drawing.Point(12, 102);
            this.labelLoopInterval.Name = "labelLoopInterval";
            this.labelLoopInterval.Size = new System.Drawing.Size(53, 12);
            this.labelLoopInterval.TabIndex = 16;
            this.labelLoopInterval.Text = "延时时长";
            // 
            // comboBoxLoopDetectMode
            // 
            this.comboBoxLoopDetectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoopDetectMode.FormattingEnabled = true;
            this.comboBoxLoopDetectMode.Location = new System.Drawing.Point(71, 63);
            this.comboBoxLoopDetectMode.Name = "comboBoxLoopDetectMode";
            this.comboBoxLoopDetectMode.Size = new System.Drawing.Size(121, 20);
            this.comboBoxLoopDetectMode.TabIndex = 15;
            // 
            // labelLoopDetectMode
            // 
            this.labelLoopDetectMode.AutoSize = true;
            this.labelLoopDetectMode.Location = new System.Drawing.Point(12, 67);
            this.labelLoopDetectMode.Name = "labelLoopDetectMode";
            this.labelLoopDetectMode.Size = new System.Drawing.Size(53, 12);
            this.labelLoopDetectMode.TabIndex = 14;
            this.labelLoopDetectMode.Text = "线圈检测";
            // 
            // comboBoxDetectMode
            // 
            this.comboBoxDetectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDetectMode.FormattingEnabled = true;
            this.comboBoxDetectMode.Location = new System.Drawing.Point(71, 23);
            this.comboBoxDetectMode.Name = "comboBoxDetectMode";
            this.comboBoxDetectMode.Size = new System.Drawing.Size(121, 20);
            this.comboBoxDetectMode.TabIndex = 13;
            this.comboBoxDetectMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxDetectMode_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "检测模式";
            // 
            // RecogConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 399);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "RecogConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基本配置";
            this.Load += new System.EventHandler(this.RecogConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        internal int m_nCamId
        {
            get { return nCamId; }
            set { nCamId = value; }
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxRecRegShowEn;
        private System.Windows.Forms.CheckBox checkBoxPlateFeature;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private MaterialSkin.Controls.ButtonEx buttonRecogConfig;
        private System.Windows.Forms.CheckBox checkBoxPlateRealTimeShowEn;
        private System.Windows.Forms.CheckBox checkBoxPolicePlate;
        private System.Windows.Forms.ComboBox comboBoxCpTimeInterval;
        private System.Windows.Forms.ComboBox comboBoxPlateDirection;
        private System.Windows.Forms.ComboBox comboBoxLocalCity;
        private System.Windows.Forms.ComboBox comboBoxPlateDefaultWord;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxJiaoLianPlate;
        private System.Windows.Forms.CheckBox checkBoxYellowPlate;
        private System.Windows.Forms.CheckBox checkBoxBluePlate;
        private System.Windows.Forms.CheckBox checkBoxBlackPlate;
        private System.Windows.Forms.CheckBox checkBoxWuJingPlate;
        private System.Windows.Forms.CheckBox checkBoxJingChePlate;
        private System.Windows.Forms.CheckBox checkBoxJunChePlate;
        private System.Windows.Forms.CheckBox checkBoxShiGuanPlate;
        private System.Windows.Forms.CheckBox checkBoxGangAoPlate;
        private MaterialSkin.Controls.ButtonEx buttonDetectPlateType;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboBoxDetectMode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelLoopDetectMode;
        private MaterialSkin.Controls.ButtonEx button1;
        private System.Windows.Forms.TextBox textBoxLoopInterval;
        private System.Windows.Forms.Label labelLoopInterval;
        private System.Windows.Forms.ComboBox comboBoxLoopDetectMode;
        private System.Windows.Forms.TextBox textBoxMinPlateW;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMaxPlateW;
        #endregion

        #endregion
    }
}
