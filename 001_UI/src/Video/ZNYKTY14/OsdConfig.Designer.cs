namespace UI.Video.ZNYKTY14
{
    partial class OsdConfig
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxDateFormat = new System.Windows.Forms.ComboBox();
            this.comboBoxTimeFormat = new System.Windows.Forms.ComboBox();
            this.checkBoxTimeEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxWeekEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxContentEnable = new System.Windows.Forms.CheckBox();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxXPos = new System.Windows.Forms.TextBox();
            this.textBoxYPos = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.buttonSave = new MaterialSkin.Controls.ButtonEx();
            this.buttonCancel = new MaterialSkin.Controls.ButtonEx();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSyncPcTime = new MaterialSkin.Controls.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "日期格式";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "时间格式";
            // 
            // comboBoxDateFormat
            // 
            this.comboBoxDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDateFormat.FormattingEnabled = true;
            this.comboBoxDateFormat.Location = new System.Drawing.Point(96, 46);
            this.comboBoxDateFormat.Name = "comboBoxDateFormat";
            this.comboBoxDateFormat.Size = new System.Drawing.Size(248, 20);
            this.comboBoxDateFormat.TabIndex = 2;
            this.comboBoxDateFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxDateFormat_SelectedIndexChanged);
            // 
            // comboBoxTimeFormat
            // 
            this.comboBoxTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeFormat.FormattingEnabled = true;
            this.comboBoxTimeFormat.Location = new System.Drawing.Point(96, 83);
            this.comboBoxTimeFormat.Name = "comboBoxTimeFormat";
            this.comboBoxTimeFormat.Size = new System.Drawing.Size(248, 20);
            this.comboBoxTimeFormat.TabIndex = 3;
            this.comboBoxTimeFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeFormat_SelectedIndexChanged);
            // 
            // checkBoxTimeEnable
            // 
            this.checkBoxTimeEnable.AutoSize = true;
            this.checkBoxTimeEnable.Location = new System.Drawing.Point(21, 120);
            this.checkBoxTimeEnable.Name = "checkBoxTimeEnable";
            this.checkBoxTimeEnable.Size = new System.Drawing.Size(72, 16);
            this.checkBoxTimeEnable.TabIndex = 4;
            this.checkBoxTimeEnable.Text = "显示时间";
            this.checkBoxTimeEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxWeekEnable
            // 
            this.checkBoxWeekEnable.AutoSize = true;
            this.checkBoxWeekEnable.Location = new System.Drawing.Point(21, 151);
            this.checkBoxWeekEnable.Name = "checkBoxWeekEnable";
            this.checkBoxWeekEnable.Size = new System.Drawing.Size(72, 16);
            this.checkBoxWeekEnable.TabIndex = 5;
            this.checkBoxWeekEnable.Text = "显示星期";
            this.checkBoxWeekEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxContentEnable
            // 
            this.checkBoxContentEnable.AutoSize = true;
            this.checkBoxContentEnable.Location = new System.Drawing.Point(21, 183);
            this.checkBoxContentEnable.Name = "checkBoxContentEnable";
            this.checkBoxContentEnable.Size = new System.Drawing.Size(72, 16);
            this.checkBoxContentEnable.TabIndex = 6;
            this.checkBoxContentEnable.Text = "字幕内容";
            this.checkBoxContentEnable.UseVisualStyleBackColor = true;
            // 
            // textBoxContent
            // 
            this.textBoxContent.Location = new System.Drawing.Point(96, 181);
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.Size = new System.Drawing.Size(248, 21);
            this.textBoxContent.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 220);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "坐标";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(114, 220);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "X:";
            // 
            // textBoxXPos
            // 
            this.textBoxXPos.Location = new System.Drawing.Point(137, 215);
            this.textBoxXPos.Name = "textBoxXPos";
            this.textBoxXPos.Size = new System.Drawing.Size(56, 21);
            this.textBoxXPos.TabIndex = 10;
            // 
            // textBoxYPos
            // 
            this.textBoxYPos.Location = new System.Drawing.Point(245, 215);
            this.textBoxYPos.Name = "textBoxYPos";
            this.textBoxYPos.Size = new System.Drawing.Size(56, 21);
            this.textBoxYPos.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(222, 219);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "Y:";
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.Location = new System.Drawing.Point(96, 259);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.Size = new System.Drawing.Size(175, 21);
            this.dateTimePickerTime.TabIndex = 14;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(91, 305);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 15;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(209, 304);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 262);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 17;
            this.label6.Text = "系统时间";
            // 
            // buttonSyncPcTime
            // 
            this.buttonSyncPcTime.Location = new System.Drawing.Point(278, 258);
            this.buttonSyncPcTime.Name = "buttonSyncPcTime";
            this.buttonSyncPcTime.Size = new System.Drawing.Size(75, 23);
            this.buttonSyncPcTime.TabIndex = 18;
            this.buttonSyncPcTime.Text = "同步PC时间";
            this.buttonSyncPcTime.UseVisualStyleBackColor = true;
            this.buttonSyncPcTime.Click += new System.EventHandler(this.buttonSyncPcTime_Click);
            // 
            // OsdConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 354);
            this.Controls.Add(this.buttonSyncPcTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.dateTimePickerTime);
            this.Controls.Add(this.textBoxYPos);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxXPos);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.checkBoxContentEnable);
            this.Controls.Add(this.checkBoxWeekEnable);
            this.Controls.Add(this.checkBoxTimeEnable);
            this.Controls.Add(this.comboBoxTimeFormat);
            this.Controls.Add(this.comboBoxDateFormat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "OsdConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OSD陪置";
            this.Load += new System.EventHandler(this.OsdConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxDateFormat;
        private System.Windows.Forms.ComboBox comboBoxTimeFormat;
        private System.Windows.Forms.CheckBox checkBoxTimeEnable;
        private System.Windows.Forms.CheckBox checkBoxWeekEnable;
        private System.Windows.Forms.CheckBox checkBoxContentEnable;
        private System.Windows.Forms.TextBox textBoxContent;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxXPos;
        private System.Windows.Forms.TextBox textBoxYPos;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private MaterialSkin.Controls.ButtonEx buttonSave;
        private MaterialSkin.Controls.ButtonEx buttonCancel;
        private System.Windows.Forms.Label label6;
        private MaterialSkin.Controls.ButtonEx buttonSyncPcTime;
    }
}
