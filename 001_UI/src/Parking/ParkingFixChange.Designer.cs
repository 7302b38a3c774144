namespace UI.Parking
{
	partial class ParkingFixChange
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParkingFixChange));
			this.label1 = new System.Windows.Forms.Label();
			this.lblCardNO = new System.Windows.Forms.Label();
			this.lblCardType = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblInDateTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblOutDateTime = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblSFJE = new System.Windows.Forms.Label();
			this.元 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtMoney = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbOUTName = new System.Windows.Forms.ComboBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbFree = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnVoice = new System.Windows.Forms.Button();
			this.btnCutOff = new System.Windows.Forms.Button();
			this.btnPapers = new System.Windows.Forms.Button();
			this.btnFree = new System.Windows.Forms.Button();
			this.btnGiveUp = new System.Windows.Forms.Button();
			this.cmbCardType = new System.Windows.Forms.ComboBox();
			this.车场卡类 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtDiscount = new System.Windows.Forms.TextBox();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnFavorable = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.axznykt_1 = new Axznykt.Axznykt_();
			this.label12 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.axznykt_1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.Location = new System.Drawing.Point(3, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "卡片号码:";
			// 
			// lblCardNO
			// 
			this.lblCardNO.AutoSize = true;
			this.lblCardNO.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCardNO.Location = new System.Drawing.Point(77, 9);
			this.lblCardNO.Name = "lblCardNO";
			this.lblCardNO.Size = new System.Drawing.Size(56, 16);
			this.lblCardNO.TabIndex = 1;
			this.lblCardNO.Text = "      ";
			// 
			// lblCardType
			// 
			this.lblCardType.AutoSize = true;
			this.lblCardType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCardType.Location = new System.Drawing.Point(178, 9);
			this.lblCardType.Name = "lblCardType";
			this.lblCardType.Size = new System.Drawing.Size(56, 16);
			this.lblCardType.TabIndex = 2;
			this.lblCardType.Text = "      ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label2.Location = new System.Drawing.Point(3, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "入场时间:";
			// 
			// lblInDateTime
			// 
			this.lblInDateTime.AutoSize = true;
			this.lblInDateTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblInDateTime.Location = new System.Drawing.Point(77, 41);
			this.lblInDateTime.Name = "lblInDateTime";
			this.lblInDateTime.Size = new System.Drawing.Size(56, 16);
			this.lblInDateTime.TabIndex = 4;
			this.lblInDateTime.Text = "      ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.Location = new System.Drawing.Point(3, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "出场时间:";
			// 
			// lblOutDateTime
			// 
			this.lblOutDateTime.AutoSize = true;
			this.lblOutDateTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblOutDateTime.Location = new System.Drawing.Point(77, 71);
			this.lblOutDateTime.Name = "lblOutDateTime";
			this.lblOutDateTime.Size = new System.Drawing.Size(56, 16);
			this.lblOutDateTime.TabIndex = 6;
			this.lblOutDateTime.Text = "      ";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label4.Location = new System.Drawing.Point(3, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "停车时间:";
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTime.Location = new System.Drawing.Point(77, 100);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(56, 16);
			this.lblTime.TabIndex = 8;
			this.lblTime.Text = "      ";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label5.Location = new System.Drawing.Point(3, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "停车费用:";
			// 
			// lblSFJE
			// 
			this.lblSFJE.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSFJE.Location = new System.Drawing.Point(77, 131);
			this.lblSFJE.Name = "lblSFJE";
			this.lblSFJE.Size = new System.Drawing.Size(64, 16);
			this.lblSFJE.TabIndex = 10;
			this.lblSFJE.Text = "0";
			this.lblSFJE.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// 元
			// 
			this.元.AutoSize = true;
			this.元.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.元.Location = new System.Drawing.Point(147, 131);
			this.元.Name = "元";
			this.元.Size = new System.Drawing.Size(24, 16);
			this.元.TabIndex = 11;
			this.元.Text = "元";
			this.元.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label6.Location = new System.Drawing.Point(147, 157);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 16);
			this.label6.TabIndex = 14;
			this.label6.Text = "元";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label8.Location = new System.Drawing.Point(3, 157);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 12;
			this.label8.Text = "实收费用:";
			// 
			// txtMoney
			// 
			this.txtMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtMoney.ForeColor = System.Drawing.Color.Red;
			this.txtMoney.Location = new System.Drawing.Point(80, 152);
			this.txtMoney.Name = "txtMoney";
			this.txtMoney.Size = new System.Drawing.Size(61, 26);
			this.txtMoney.TabIndex = 23;
			this.txtMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMoney.TextChanged += new System.EventHandler(this.txtMoney_TextChanged);
			this.txtMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMoney_KeyPress);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label7.Location = new System.Drawing.Point(-6, 266);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "临时出口:";
			this.label7.Visible = false;
			// 
			// cmbOUTName
			// 
			this.cmbOUTName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cmbOUTName.FormattingEnabled = true;
			this.cmbOUTName.Location = new System.Drawing.Point(71, 262);
			this.cmbOUTName.Name = "cmbOUTName";
			this.cmbOUTName.Size = new System.Drawing.Size(194, 24);
			this.cmbOUTName.TabIndex = 17;
			this.cmbOUTName.Visible = false;
			this.cmbOUTName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbOUTName_KeyPress);
			// 
			// comboBox1
			// 
			this.comboBox1.Enabled = false;
			this.comboBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"   ",
			"第一卡AV1",
			"第一卡AV2",
			"第一卡AV3",
			"第一卡AV4"});
			this.comboBox1.Location = new System.Drawing.Point(80, 185);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(194, 24);
			this.comboBox1.TabIndex = 19;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label9.Location = new System.Drawing.Point(3, 189);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 18;
			this.label9.Text = "证件抓拍:";
			// 
			// cmbFree
			// 
			this.cmbFree.Enabled = false;
			this.cmbFree.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cmbFree.FormattingEnabled = true;
			this.cmbFree.Location = new System.Drawing.Point(80, 216);
			this.cmbFree.Name = "cmbFree";
			this.cmbFree.Size = new System.Drawing.Size(194, 24);
			this.cmbFree.TabIndex = 21;
			this.cmbFree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbFree_KeyPress);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label10.Location = new System.Drawing.Point(3, 219);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 16);
			this.label10.TabIndex = 20;
			this.label10.Text = "免费原因:";
			// 
			// btnVoice
			// 
			this.btnVoice.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnVoice.Location = new System.Drawing.Point(290, 98);
			this.btnVoice.Name = "btnVoice";
			this.btnVoice.Size = new System.Drawing.Size(95, 34);
			this.btnVoice.TabIndex = 22;
			this.btnVoice.Text = "语音报价&Y";
			this.btnVoice.UseVisualStyleBackColor = true;
			this.btnVoice.Click += new System.EventHandler(this.btnVoice_Click);
			// 
			// btnCutOff
			// 
			this.btnCutOff.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnCutOff.Location = new System.Drawing.Point(290, 132);
			this.btnCutOff.Name = "btnCutOff";
			this.btnCutOff.Size = new System.Drawing.Size(95, 34);
			this.btnCutOff.TabIndex = 15;
			this.btnCutOff.Text = "正常收费&E";
			this.btnCutOff.UseVisualStyleBackColor = true;
			this.btnCutOff.Click += new System.EventHandler(this.btnCutOff_Click);
			// 
			// btnPapers
			// 
			this.btnPapers.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnPapers.Location = new System.Drawing.Point(290, 165);
			this.btnPapers.Name = "btnPapers";
			this.btnPapers.Size = new System.Drawing.Size(95, 34);
			this.btnPapers.TabIndex = 24;
			this.btnPapers.Text = "证件抓拍&Z";
			this.btnPapers.UseVisualStyleBackColor = true;
			this.btnPapers.Click += new System.EventHandler(this.btnPapers_Click);
			// 
			// btnFree
			// 
			this.btnFree.Enabled = false;
			this.btnFree.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnFree.Location = new System.Drawing.Point(290, 199);
			this.btnFree.Name = "btnFree";
			this.btnFree.Size = new System.Drawing.Size(95, 34);
			this.btnFree.TabIndex = 25;
			this.btnFree.Text = "免    费&F";
			this.btnFree.UseVisualStyleBackColor = true;
			this.btnFree.Click += new System.EventHandler(this.btnFree_Click);
			// 
			// btnGiveUp
			// 
			this.btnGiveUp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnGiveUp.Location = new System.Drawing.Point(290, 250);
			this.btnGiveUp.Name = "btnGiveUp";
			this.btnGiveUp.Size = new System.Drawing.Size(95, 34);
			this.btnGiveUp.TabIndex = 26;
			this.btnGiveUp.Text = "正常收费&Q";
			this.btnGiveUp.UseVisualStyleBackColor = true;
			this.btnGiveUp.Click += new System.EventHandler(this.btnGiveUp_Click);
			// 
			// cmbCardType
			// 
			this.cmbCardType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cmbCardType.FormattingEnabled = true;
			this.cmbCardType.Location = new System.Drawing.Point(304, 37);
			this.cmbCardType.Name = "cmbCardType";
			this.cmbCardType.Size = new System.Drawing.Size(80, 24);
			this.cmbCardType.TabIndex = 27;
			this.cmbCardType.Visible = false;
			this.cmbCardType.SelectedIndexChanged += new System.EventHandler(this.cmbCardType_SelectedIndexChanged);
			// 
			// 车场卡类
			// 
			this.车场卡类.AutoSize = true;
			this.车场卡类.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.车场卡类.Location = new System.Drawing.Point(302, 13);
			this.车场卡类.Name = "车场卡类";
			this.车场卡类.Size = new System.Drawing.Size(72, 16);
			this.车场卡类.TabIndex = 28;
			this.车场卡类.Text = "车场卡类";
			this.车场卡类.Visible = false;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Enabled = false;
			this.checkBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox1.Location = new System.Drawing.Point(215, 127);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(59, 20);
			this.checkBox1.TabIndex = 29;
			this.checkBox1.Text = "折扣";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label11.Location = new System.Drawing.Point(248, 158);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(16, 16);
			this.label11.TabIndex = 30;
			this.label11.Text = "%";
			// 
			// txtDiscount
			// 
			this.txtDiscount.Enabled = false;
			this.txtDiscount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtDiscount.Location = new System.Drawing.Point(204, 152);
			this.txtDiscount.Name = "txtDiscount";
			this.txtDiscount.Size = new System.Drawing.Size(38, 26);
			this.txtDiscount.TabIndex = 31;
			this.txtDiscount.Text = "100";
			this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			this.txtDiscount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
			// 
			// btnPrint
			// 
			this.btnPrint.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnPrint.Location = new System.Drawing.Point(192, 149);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(82, 31);
			this.btnPrint.TabIndex = 32;
			this.btnPrint.Text = "打印小票";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Visible = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnFavorable
			// 
			this.btnFavorable.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnFavorable.Location = new System.Drawing.Point(192, 149);
			this.btnFavorable.Name = "btnFavorable";
			this.btnFavorable.Size = new System.Drawing.Size(82, 31);
			this.btnFavorable.TabIndex = 33;
			this.btnFavorable.Text = "优  惠";
			this.btnFavorable.UseVisualStyleBackColor = true;
			this.btnFavorable.Visible = false;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(295, 266);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(100, 96);
			this.richTextBox1.TabIndex = 34;
			this.richTextBox1.Text = "";
			this.richTextBox1.Visible = false;
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// axznykt_1
			// 
			this.axznykt_1.Enabled = true;
			this.axznykt_1.Location = new System.Drawing.Point(298, 71);
			this.axznykt_1.Name = "axznykt_1";
			this.axznykt_1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axznykt_1.OcxState")));
			this.axznykt_1.Size = new System.Drawing.Size(16, 16);
			this.axznykt_1.TabIndex = 35;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(12, 29);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(47, 12);
			this.label12.TabIndex = 36;
			this.label12.Text = "label12";
			this.label12.Visible = false;
			// 
			// ParkingFixChange
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(395, 248);
			this.ControlBox = false;
			this.Controls.Add(this.label12);
			this.Controls.Add(this.axznykt_1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.btnFavorable);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.txtDiscount);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.车场卡类);
			this.Controls.Add(this.cmbCardType);
			this.Controls.Add(this.btnGiveUp);
			this.Controls.Add(this.btnFree);
			this.Controls.Add(this.btnPapers);
			this.Controls.Add(this.btnCutOff);
			this.Controls.Add(this.btnVoice);
			this.Controls.Add(this.cmbFree);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.cmbOUTName);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtMoney);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.元);
			this.Controls.Add(this.lblSFJE);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblOutDateTime);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblInDateTime);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblCardType);
			this.Controls.Add(this.lblCardNO);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParkingFixChange";
			this.Text = "中央收费中心";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParkingFixChange_FormClosing);
			this.Load += new System.EventHandler(this.ParkingTempGob_big_Load);
			((System.ComponentModel.ISupportInitialize)(this.axznykt_1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblCardNO;
		private System.Windows.Forms.Label lblCardType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblInDateTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblOutDateTime;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label 元;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtMoney;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbOUTName;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbFree;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnVoice;
		private System.Windows.Forms.Button btnCutOff;
		private System.Windows.Forms.Button btnPapers;
		private System.Windows.Forms.Button btnFree;
		private System.Windows.Forms.Button btnGiveUp;
		private System.Windows.Forms.ComboBox cmbCardType;
		private System.Windows.Forms.Label 车场卡类;
		private System.Windows.Forms.Label lblSFJE;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtDiscount;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnFavorable;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private Axznykt.Axznykt_ axznykt_1;
		private System.Windows.Forms.Label label12;
	}
}
