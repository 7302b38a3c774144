namespace registerKey
{
    partial class frmSystemSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSystemSet));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.sPubPWD = new System.Windows.Forms.TextBox();
            this.tb_protocolCode = new System.Windows.Forms.TextBox();
            this.sPubUID = new System.Windows.Forms.TextBox();
            this.sPubDatabase = new System.Windows.Forms.TextBox();
            this.sPubServer = new System.Windows.Forms.TextBox();
            this.comboxSort = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSyncIssue = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnClearDataBase = new System.Windows.Forms.Button();
            this.btnNotUploadedRecord = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cbxsd = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbchargeTariff = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.parkKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnsave = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.btnInston = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnSwitchServer = new System.Windows.Forms.Button();
            this.btnSyncTime = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.sPubPWD);
            this.groupBox1.Controls.Add(this.tb_protocolCode);
            this.groupBox1.Controls.Add(this.sPubUID);
            this.groupBox1.Controls.Add(this.sPubDatabase);
            this.groupBox1.Controls.Add(this.sPubServer);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 323);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "本地数据库连接设置";
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(6, 224);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(233, 44);
            this.label12.TabIndex = 13;
            this.label12.Text = "*选用计费型摄像机模式时，默认协议为0；\r\n 选用带控制板模式时，协议需和主板协议填写一致，否则会出现缴费后不开闸。";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "登录密码:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "登录帐号:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "数据库名:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "服务器名:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(34, 176);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 12);
            this.label20.TabIndex = 5;
            this.label20.Text = "协议:";
            // 
            // sPubPWD
            // 
            this.sPubPWD.Location = new System.Drawing.Point(75, 132);
            this.sPubPWD.Name = "sPubPWD";
            this.sPubPWD.PasswordChar = '*';
            this.sPubPWD.Size = new System.Drawing.Size(142, 21);
            this.sPubPWD.TabIndex = 1;
            this.sPubPWD.Text = "123456";
            // 
            // tb_protocolCode
            // 
            this.tb_protocolCode.Location = new System.Drawing.Point(75, 172);
            this.tb_protocolCode.Name = "tb_protocolCode";
            this.tb_protocolCode.Size = new System.Drawing.Size(65, 21);
            this.tb_protocolCode.TabIndex = 1;
            this.tb_protocolCode.Text = "0";
            // 
            // sPubUID
            // 
            this.sPubUID.Location = new System.Drawing.Point(75, 93);
            this.sPubUID.Name = "sPubUID";
            this.sPubUID.Size = new System.Drawing.Size(142, 21);
            this.sPubUID.TabIndex = 1;
            this.sPubUID.Text = "sa";
            // 
            // sPubDatabase
            // 
            this.sPubDatabase.Location = new System.Drawing.Point(75, 55);
            this.sPubDatabase.Name = "sPubDatabase";
            this.sPubDatabase.Size = new System.Drawing.Size(142, 21);
            this.sPubDatabase.TabIndex = 1;
            this.sPubDatabase.Text = "zptest";
            // 
            // sPubServer
            // 
            this.sPubServer.Location = new System.Drawing.Point(75, 19);
            this.sPubServer.Name = "sPubServer";
            this.sPubServer.Size = new System.Drawing.Size(142, 21);
            this.sPubServer.TabIndex = 1;
            this.sPubServer.Text = "192.168.2.191";
            // 
            // comboxSort
            // 
            this.comboxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxSort.FormattingEnabled = true;
            this.comboxSort.Items.AddRange(new object[] {
            "[0]正序",
            "[1]倒序"});
            this.comboxSort.Location = new System.Drawing.Point(140, 249);
            this.comboxSort.Name = "comboxSort";
            this.comboxSort.Size = new System.Drawing.Size(81, 20);
            this.comboxSort.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 252);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(119, 12);
            this.label13.TabIndex = 14;
            this.label13.Text = "进出场记录上传顺序:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.comboxSort);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.btnSyncIssue);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.btnClearDataBase);
            this.groupBox3.Controls.Add(this.btnNotUploadedRecord);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.cbxsd);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cbchargeTariff);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Location = new System.Drawing.Point(262, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(338, 322);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "收费相关设置";
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(26, 276);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(301, 26);
            this.label14.TabIndex = 16;
            this.label14.Text = "  * 默认选择正序上传，特殊情况下才需修改";
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(26, 223);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(301, 26);
            this.label11.TabIndex = 12;
            this.label11.Text = "  * 将当前发行记录上传到平台(按下Ctrl键才能触发)";
            // 
            // btnSyncIssue
            // 
            this.btnSyncIssue.Location = new System.Drawing.Point(28, 193);
            this.btnSyncIssue.Name = "btnSyncIssue";
            this.btnSyncIssue.Size = new System.Drawing.Size(299, 23);
            this.btnSyncIssue.TabIndex = 11;
            this.btnSyncIssue.Text = "同步车辆发行记录";
            this.btnSyncIssue.UseVisualStyleBackColor = true;
            this.btnSyncIssue.Click += new System.EventHandler(this.btnSyncIssue_Click);
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(26, 159);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(301, 26);
            this.label10.TabIndex = 10;
            this.label10.Text = "  * 将当前已入场和已发行的未上传平台车辆记录上传";
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(366, 159);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(301, 32);
            this.label9.TabIndex = 9;
            this.label9.Text = "  * 当更换停车场授权编码时，需清空数据库所有数据,如不清空将可能出现平台数据混乱问题";
            // 
            // btnClearDataBase
            // 
            this.btnClearDataBase.Location = new System.Drawing.Point(369, 128);
            this.btnClearDataBase.Name = "btnClearDataBase";
            this.btnClearDataBase.Size = new System.Drawing.Size(299, 23);
            this.btnClearDataBase.TabIndex = 8;
            this.btnClearDataBase.Text = "数据库清空";
            this.btnClearDataBase.UseVisualStyleBackColor = true;
            this.btnClearDataBase.Click += new System.EventHandler(this.btnClearDataBase_Click);
            // 
            // btnNotUploadedRecord
            // 
            this.btnNotUploadedRecord.Location = new System.Drawing.Point(28, 129);
            this.btnNotUploadedRecord.Name = "btnNotUploadedRecord";
            this.btnNotUploadedRecord.Size = new System.Drawing.Size(299, 23);
            this.btnNotUploadedRecord.TabIndex = 7;
            this.btnNotUploadedRecord.Text = "同步未上传云车场记录";
            this.btnNotUploadedRecord.UseVisualStyleBackColor = true;
            this.btnNotUploadedRecord.Click += new System.EventHandler(this.btnNotUploadedRecord_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(28, 66);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(299, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "数据库升级";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbxsd
            // 
            this.cbxsd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxsd.FormattingEnabled = true;
            this.cbxsd.Items.AddRange(new object[] {
            "不带小数点",
            "一位小数点",
            "两位小数点"});
            this.cbxsd.Location = new System.Drawing.Point(91, 42);
            this.cbxsd.Name = "cbxsd";
            this.cbxsd.Size = new System.Drawing.Size(236, 20);
            this.cbxsd.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "小数点个数:";
            // 
            // cbchargeTariff
            // 
            this.cbchargeTariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbchargeTariff.FormattingEnabled = true;
            this.cbchargeTariff.Items.AddRange(new object[] {
            "标准收费",
            "北京收费"});
            this.cbchargeTariff.Location = new System.Drawing.Point(91, 16);
            this.cbchargeTariff.Name = "cbchargeTariff";
            this.cbchargeTariff.Size = new System.Drawing.Size(236, 20);
            this.cbchargeTariff.TabIndex = 2;
            this.cbchargeTariff.SelectedIndexChanged += new System.EventHandler(this.cbchargeTariff_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "收费标准:";
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(26, 94);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(301, 33);
            this.label17.TabIndex = 0;
            this.label17.Text = "  * 设置对应的收费规则，如果是第一次安装需要升级数据库！";
            // 
            // parkKey
            // 
            this.parkKey.Location = new System.Drawing.Point(124, 26);
            this.parkKey.Multiline = true;
            this.parkKey.Name = "parkKey";
            this.parkKey.Size = new System.Drawing.Size(236, 21);
            this.parkKey.TabIndex = 1;
            this.parkKey.Text = "YOUR_PARK_KEY";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "停车场授权编码:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.parkKey);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(686, 164);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(588, 69);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "服务器信息";
            this.groupBox2.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(366, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(173, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "* 在平台上登记的ParkKey参数!";
            // 
            // btnsave
            // 
            this.btnsave.Location = new System.Drawing.Point(757, 365);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(100, 35);
            this.btnsave.TabIndex = 11;
            this.btnsave.Text = "保  存";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Visible = false;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btnclose
            // 
            this.btnclose.Location = new System.Drawing.Point(639, 284);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(100, 35);
            this.btnclose.TabIndex = 11;
            this.btnclose.Text = "关  闭";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar2.Location = new System.Drawing.Point(14, 349);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(587, 16);
            this.progressBar2.TabIndex = 12;
            // 
            // btnInston
            // 
            this.btnInston.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInston.Location = new System.Drawing.Point(179, 371);
            this.btnInston.Name = "btnInston";
            this.btnInston.Size = new System.Drawing.Size(100, 35);
            this.btnInston.TabIndex = 11;
            this.btnInston.Text = "安装服务";
            this.btnInston.UseVisualStyleBackColor = true;
            this.btnInston.Click += new System.EventHandler(this.btnInston_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(456, 416);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(107, 12);
            this.lblVersion.TabIndex = 13;
            this.lblVersion.Text = "Ver:v1.5_20181027";
            // 
            // btnSwitchServer
            // 
            this.btnSwitchServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSwitchServer.Location = new System.Drawing.Point(262, 371);
            this.btnSwitchServer.Name = "btnSwitchServer";
            this.btnSwitchServer.Size = new System.Drawing.Size(100, 35);
            this.btnSwitchServer.TabIndex = 14;
            this.btnSwitchServer.Text = "启动服务";
            this.btnSwitchServer.UseVisualStyleBackColor = true;
            this.btnSwitchServer.Visible = false;
            this.btnSwitchServer.Click += new System.EventHandler(this.btnSwitchServer_Click);
            // 
            // btnSyncTime
            // 
            this.btnSyncTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSyncTime.Location = new System.Drawing.Point(351, 371);
            this.btnSyncTime.Name = "btnSyncTime";
            this.btnSyncTime.Size = new System.Drawing.Size(100, 35);
            this.btnSyncTime.TabIndex = 15;
            this.btnSyncTime.Text = "同步时间";
            this.btnSyncTime.UseVisualStyleBackColor = true;
            this.btnSyncTime.Click += new System.EventHandler(this.btnSyncTime_Click);
            // 
            // frmSystemSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 441);
            this.Controls.Add(this.btnSyncTime);
            this.Controls.Add(this.btnSwitchServer);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btnInston);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(626, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(626, 480);
            this.Name = "frmSystemSet";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置（ELDEVO）";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSystemSet_FormClosing);
            this.Load += new System.EventHandler(this.frmSystemSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox sPubPWD;
        private System.Windows.Forms.TextBox sPubUID;
        private System.Windows.Forms.TextBox sPubDatabase;
        private System.Windows.Forms.TextBox sPubServer;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox parkKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnclose;
        private System.Windows.Forms.ComboBox cbxsd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbchargeTariff;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Button btnInston;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tb_protocolCode;
        private System.Windows.Forms.Button btnNotUploadedRecord;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnClearDataBase;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSwitchServer;
        private System.Windows.Forms.Button btnSyncTime;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSyncIssue;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboxSort;
        private System.Windows.Forms.Label label14;
    }
}
