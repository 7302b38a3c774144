namespace UI.Video.ZNYKTY14
{
    partial class SystemMaintence
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void StyleButton(MaterialSkin.Controls.ButtonEx button)
        {
            button.BackColor = System.Drawing.Color.FromArgb(70, 142, 226);
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(63, 128, 203);
            button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(89, 154, 229);
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.Font = new System.Drawing.Font("宋体", 9F);
            button.ForeColor = System.Drawing.Color.White;
            button.IsOnCreateControlColor = true;
            button.UseVisualStyleBackColor = false;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonExportLog = new MaterialSkin.Controls.ButtonEx();
            this.buttonExportConfig = new MaterialSkin.Controls.ButtonEx();
            this.buttonImportConfig = new MaterialSkin.Controls.ButtonEx();
            this.buttonSetupRestore = new MaterialSkin.Controls.ButtonEx();
            this.buttonReStoreConfig = new MaterialSkin.Controls.ButtonEx();
            this.buttonStoreConfig = new MaterialSkin.Controls.ButtonEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonUpdate = new MaterialSkin.Controls.ButtonEx();
            this.buttonScan = new MaterialSkin.Controls.ButtonEx();
            this.textBoxUpdateFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonExportLog);
            this.groupBox1.Controls.Add(this.buttonExportConfig);
            this.groupBox1.Controls.Add(this.buttonImportConfig);
            this.groupBox1.Controls.Add(this.buttonSetupRestore);
            this.groupBox1.Controls.Add(this.buttonReStoreConfig);
            this.groupBox1.Controls.Add(this.buttonStoreConfig);
            this.groupBox1.Location = new System.Drawing.Point(13, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 102);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "配置维护";
            // 
            // buttonExportLog
            // 
            StyleButton(this.buttonExportLog);
            this.buttonExportLog.Location = new System.Drawing.Point(433, 59);
            this.buttonExportLog.Name = "buttonExportLog";
            this.buttonExportLog.Size = new System.Drawing.Size(103, 23);
            this.buttonExportLog.TabIndex = 5;
            this.buttonExportLog.Text = "导出日志文件";
            this.buttonExportLog.Click += new System.EventHandler(this.buttonExportLog_Click);
            // 
            // buttonExportConfig
            // 
            StyleButton(this.buttonExportConfig);
            this.buttonExportConfig.Location = new System.Drawing.Point(233, 59);
            this.buttonExportConfig.Name = "buttonExportConfig";
            this.buttonExportConfig.Size = new System.Drawing.Size(103, 23);
            this.buttonExportConfig.TabIndex = 4;
            this.buttonExportConfig.Text = "导出配置文件";
            this.buttonExportConfig.Click += new System.EventHandler(this.buttonExportConfig_Click);
            // 
            // buttonImportConfig
            // 
            StyleButton(this.buttonImportConfig);
            this.buttonImportConfig.Location = new System.Drawing.Point(25, 59);
            this.buttonImportConfig.Name = "buttonImportConfig";
            this.buttonImportConfig.Size = new System.Drawing.Size(103, 23);
            this.buttonImportConfig.TabIndex = 3;
            this.buttonImportConfig.Text = "导入配置文件";
            this.buttonImportConfig.Click += new System.EventHandler(this.buttonImportConfig_Click);
            // 
            // buttonSetupRestore
            // 
            StyleButton(this.buttonSetupRestore);
            this.buttonSetupRestore.Location = new System.Drawing.Point(433, 21);
            this.buttonSetupRestore.Name = "buttonSetupRestore";
            this.buttonSetupRestore.Size = new System.Drawing.Size(103, 23);
            this.buttonSetupRestore.TabIndex = 2;
            this.buttonSetupRestore.Text = "恢复出厂设置";
            this.buttonSetupRestore.Click += new System.EventHandler(this.buttonSetupRestore_Click);
            // 
            // buttonReStoreConfig
            // 
            StyleButton(this.buttonReStoreConfig);
            this.buttonReStoreConfig.Location = new System.Drawing.Point(233, 21);
            this.buttonReStoreConfig.Name = "buttonReStoreConfig";
            this.buttonReStoreConfig.Size = new System.Drawing.Size(103, 23);
            this.buttonReStoreConfig.TabIndex = 1;
            this.buttonReStoreConfig.Text = "恢复当前配置";
            this.buttonReStoreConfig.Click += new System.EventHandler(this.buttonReStoreConfig_Click);
            // 
            // buttonStoreConfig
            // 
            StyleButton(this.buttonStoreConfig);
            this.buttonStoreConfig.Location = new System.Drawing.Point(25, 21);
            this.buttonStoreConfig.Name = "buttonStoreConfig";
            this.buttonStoreConfig.Size = new System.Drawing.Size(103, 23);
            this.buttonStoreConfig.TabIndex = 0;
            this.buttonStoreConfig.Text = "保存当前配置";
            this.buttonStoreConfig.Click += new System.EventHandler(this.buttonStoreConfig_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.buttonUpdate);
            this.groupBox2.Controls.Add(this.buttonScan);
            this.groupBox2.Controls.Add(this.textBoxUpdateFile);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(13, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(576, 63);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "程序升级";
            // 
            // buttonUpdate
            // 
            StyleButton(this.buttonUpdate);
            this.buttonUpdate.Location = new System.Drawing.Point(512, 26);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(47, 23);
            this.buttonUpdate.TabIndex = 3;
            this.buttonUpdate.Text = "升级";
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonScan
            // 
            StyleButton(this.buttonScan);
            this.buttonScan.Location = new System.Drawing.Point(461, 26);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(47, 23);
            this.buttonScan.TabIndex = 2;
            this.buttonScan.Text = "浏览";
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // textBoxUpdateFile
            // 
            this.textBoxUpdateFile.Location = new System.Drawing.Point(67, 27);
            this.textBoxUpdateFile.Name = "textBoxUpdateFile";
            this.textBoxUpdateFile.Size = new System.Drawing.Size(391, 21);
            this.textBoxUpdateFile.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "升级文件";
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Location = new System.Drawing.Point(9, 24);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(550, 82);
            this.labelVersion.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.labelVersion);
            this.groupBox3.Location = new System.Drawing.Point(13, 220);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(576, 119);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "系统版本";
            // 
            // SystemMaintence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 355);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "SystemMaintence";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统维护";
            this.Load += new System.EventHandler(this.SystemMaintence_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private MaterialSkin.Controls.ButtonEx buttonStoreConfig;
        private MaterialSkin.Controls.ButtonEx buttonSetupRestore;
        private MaterialSkin.Controls.ButtonEx buttonReStoreConfig;
        private MaterialSkin.Controls.ButtonEx buttonExportLog;
        private MaterialSkin.Controls.ButtonEx buttonExportConfig;
        private MaterialSkin.Controls.ButtonEx buttonImportConfig;
        private System.Windows.Forms.GroupBox groupBox2;
        private MaterialSkin.Controls.ButtonEx buttonUpdate;
        private MaterialSkin.Controls.ButtonEx buttonScan;
        private System.Windows.Forms.TextBox textBoxUpdateFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}
