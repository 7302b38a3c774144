using System.Windows.Forms;

namespace UI.Parking
{
    partial class ParkingChargeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParkingChargeForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlLoading = new System.Windows.Forms.Panel();
            this.lblLoadingTip = new System.Windows.Forms.Label();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.pnlNoInParkRecord = new System.Windows.Forms.Panel();
            this.pnlNoInParkRecordContent = new System.Windows.Forms.Panel();
            this.dgvCarIn = new System.Windows.Forms.DataGridView();
            this.CPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InPic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFX = new System.Windows.Forms.DataGridView();
            this.FxCPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CarValidMachine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnMore = new System.Windows.Forms.Button();
            this.grpFindCPHWhere = new System.Windows.Forms.GroupBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.lblNoInTimeTitle = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblTo1Title = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.cmbInGateName = new System.Windows.Forms.ComboBox();
            this.lblInNameTitle = new System.Windows.Forms.Label();
            this.lblOutCPH = new System.Windows.Forms.Label();
            this.lblNoInTip = new System.Windows.Forms.Label();
            this.btnNoRecordOpen = new System.Windows.Forms.Button();
            this.btnNoInParkRecordOK = new System.Windows.Forms.Button();
            this.lblNotice = new System.Windows.Forms.Label();
            this.txtCPH0 = new System.Windows.Forms.TextBox();
            this.lblFindCPHTitle = new System.Windows.Forms.Label();
            this.lblInTime = new System.Windows.Forms.Label();
            this.lblInComparePhotosTitle = new System.Windows.Forms.Label();
            this.lblOutComparePhotosTitle = new System.Windows.Forms.Label();
            this.picOutGate = new System.Windows.Forms.PictureBox();
            this.picInGate = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnDCWquery = new System.Windows.Forms.Button();
            this.btnDiscoverSF = new System.Windows.Forms.Button();
            this.btnVoice = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCutOff = new System.Windows.Forms.Button();
            this.btnCancelCharge = new System.Windows.Forms.Button();
            this.btnPapers = new System.Windows.Forms.Button();
            this.btnFree = new System.Windows.Forms.Button();
            this.pnlBar = new System.Windows.Forms.Panel();
            this.lblBarTip = new System.Windows.Forms.Label();
            this.timerAutoClsoeWindows = new System.Windows.Forms.Timer(this.components);
            this.timerBar = new System.Windows.Forms.Timer(this.components);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.tlpnlMain.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.pnlNoInParkRecord.SuspendLayout();
            this.pnlNoInParkRecordContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFX)).BeginInit();
            this.grpFindCPHWhere.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOutGate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInGate)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpnlMain
            // 
            this.tlpnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.tlpnlMain.ColumnCount = 1;
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpnlMain.Controls.Add(this.lblTitle, 0, 0);
            this.tlpnlMain.Controls.Add(this.pnlContent, 0, 1);
            this.tlpnlMain.Controls.Add(this.pnlBar, 0, 2);
            this.tlpnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpnlMain.Location = new System.Drawing.Point(0, 0);
            this.tlpnlMain.Name = "tlpnlMain";
            this.tlpnlMain.RowCount = 3;
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpnlMain.Size = new System.Drawing.Size(956, 715);
            this.tlpnlMain.TabIndex = 0;
            this.tlpnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.TlpnlMain_Paint);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(143)))), ((int)(((byte)(227)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 16F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(956, 36);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "车辆出场缴费";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseDown);
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LblTitle_MouseMove);
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.pnlContent.Controls.Add(this.pnlLoading);
            this.pnlContent.Controls.Add(this.pnlNoInParkRecord);
            this.pnlContent.Controls.Add(this.pnlButtons);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(2, 38);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(2);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(952, 647);
            this.pnlContent.TabIndex = 1;
            // 
            // pnlLoading
            // 
            this.pnlLoading.Controls.Add(this.lblLoadingTip);
            this.pnlLoading.Controls.Add(this.picLoading);
            this.pnlLoading.Location = new System.Drawing.Point(18, 462);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(140, 111);
            this.pnlLoading.TabIndex = 242;
            // 
            // lblLoadingTip
            // 
            this.lblLoadingTip.AutoSize = true;
            this.lblLoadingTip.Font = new System.Drawing.Font("宋体", 12.5F);
            this.lblLoadingTip.ForeColor = System.Drawing.Color.Blue;
            this.lblLoadingTip.Location = new System.Drawing.Point(23, 78);
            this.lblLoadingTip.Name = "lblLoadingTip";
            this.lblLoadingTip.Size = new System.Drawing.Size(103, 17);
            this.lblLoadingTip.TabIndex = 1;
            this.lblLoadingTip.Text = "加载信息...";
            // 
            // picLoading
            // 
            this.picLoading.Image = ((System.Drawing.Image)(resources.GetObject("picLoading.Image")));
            this.picLoading.Location = new System.Drawing.Point(40, 61);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(50, 10);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoading.TabIndex = 0;
            this.picLoading.TabStop = false;
            // 
            // pnlNoInParkRecord
            // 
            this.pnlNoInParkRecord.Controls.Add(this.pnlNoInParkRecordContent);
            this.pnlNoInParkRecord.Controls.Add(this.lblInTime);
            this.pnlNoInParkRecord.Controls.Add(this.lblInComparePhotosTitle);
            this.pnlNoInParkRecord.Controls.Add(this.lblOutComparePhotosTitle);
            this.pnlNoInParkRecord.Controls.Add(this.picOutGate);
            this.pnlNoInParkRecord.Controls.Add(this.picInGate);
            this.pnlNoInParkRecord.Enabled = false;
            this.pnlNoInParkRecord.Location = new System.Drawing.Point(169, 1);
            this.pnlNoInParkRecord.Name = "pnlNoInParkRecord";
            this.pnlNoInParkRecord.Size = new System.Drawing.Size(777, 654);
            this.pnlNoInParkRecord.TabIndex = 81;
            // 
            // pnlNoInParkRecordContent
            // 
            this.pnlNoInParkRecordContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.pnlNoInParkRecordContent.Controls.Add(this.dgvCarIn);
            this.pnlNoInParkRecordContent.Controls.Add(this.dgvFX);
            this.pnlNoInParkRecordContent.Controls.Add(this.btnMore);
            this.pnlNoInParkRecordContent.Controls.Add(this.grpFindCPHWhere);
            this.pnlNoInParkRecordContent.Controls.Add(this.lblOutCPH);
            this.pnlNoInParkRecordContent.Controls.Add(this.lblNoInTip);
            this.pnlNoInParkRecordContent.Controls.Add(this.btnNoRecordOpen);
            this.pnlNoInParkRecordContent.Controls.Add(this.btnNoInParkRecordOK);
            this.pnlNoInParkRecordContent.Controls.Add(this.lblNotice);
            this.pnlNoInParkRecordContent.Controls.Add(this.txtCPH0);
            this.pnlNoInParkRecordContent.Controls.Add(this.lblFindCPHTitle);
            this.pnlNoInParkRecordContent.Enabled = false;
            this.pnlNoInParkRecordContent.Font = new System.Drawing.Font("宋体", 14.25F);
            this.pnlNoInParkRecordContent.Location = new System.Drawing.Point(0, 298);
            this.pnlNoInParkRecordContent.Name = "pnlNoInParkRecordContent";
            this.pnlNoInParkRecordContent.Size = new System.Drawing.Size(775, 355);
            this.pnlNoInParkRecordContent.TabIndex = 243;
            // 
            // dgvCarIn
            // 
            this.dgvCarIn.AllowUserToAddRows = false;
            this.dgvCarIn.AllowUserToDeleteRows = false;
            this.dgvCarIn.AllowUserToResizeRows = false;
            this.dgvCarIn.BackgroundColor = System.Drawing.Color.White;
            this.dgvCarIn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCarIn.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 14.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvCarIn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCarIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCarIn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CPH,
            this.InPic,
            this.InTime});
            this.dgvCarIn.EnableHeadersVisualStyles = false;
            this.dgvCarIn.Location = new System.Drawing.Point(168, 73);
            this.dgvCarIn.MultiSelect = false;
            this.dgvCarIn.Name = "dgvCarIn";
            this.dgvCarIn.ReadOnly = true;
            this.dgvCarIn.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 13.25F);
            this.dgvCarIn.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCarIn.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvCarIn.RowTemplate.Height = 25;
            this.dgvCarIn.RowTemplate.ReadOnly = true;
            this.dgvCarIn.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCarIn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCarIn.ShowCellErrors = false;
            this.dgvCarIn.ShowEditingIcon = false;
            this.dgvCarIn.ShowRowErrors = false;
            this.dgvCarIn.Size = new System.Drawing.Size(196, 266);
            this.dgvCarIn.TabIndex = 225;
            this.dgvCarIn.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCarIn_CellClick);
            // 
            // CPH
            // 
            this.CPH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CPH.DataPropertyName = "CPH";
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CPH.DefaultCellStyle = dataGridViewCellStyle3;
            this.CPH.HeaderText = "场内车牌";
            this.CPH.Name = "CPH";
            this.CPH.ReadOnly = true;
            this.CPH.Width = 196;
            // 
            // InPic
            // 
            this.InPic.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.InPic.DataPropertyName = "InPic";
            this.InPic.HeaderText = "入场图片";
            this.InPic.Name = "InPic";
            this.InPic.ReadOnly = true;
            this.InPic.Visible = false;
            // 
            // InTime
            // 
            this.InTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.InTime.DataPropertyName = "InTime";
            this.InTime.HeaderText = "入场时间";
            this.InTime.Name = "InTime";
            this.InTime.ReadOnly = true;
            this.InTime.Visible = false;
            // 
            // dgvFX
            // 
            this.dgvFX.AllowUserToAddRows = false;
            this.dgvFX.AllowUserToDeleteRows = false;
            this.dgvFX.AllowUserToResizeRows = false;
            this.dgvFX.BackgroundColor = System.Drawing.Color.White;
            this.dgvFX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvFX.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 14.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFX.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFX.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FxCPH,
            this.CarValidMachine});
            this.dgvFX.EnableHeadersVisualStyles = false;
            this.dgvFX.Location = new System.Drawing.Point(168, 73);
            this.dgvFX.MultiSelect = false;
            this.dgvFX.Name = "dgvFX";
            this.dgvFX.ReadOnly = true;
            this.dgvFX.RowHeadersVisible = false;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 13.25F);
            this.dgvFX.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFX.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvFX.RowTemplate.Height = 25;
            this.dgvFX.RowTemplate.ReadOnly = true;
            this.dgvFX.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvFX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFX.Size = new System.Drawing.Size(196, 264);
            this.dgvFX.TabIndex = 225;
            this.dgvFX.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvFX_CellClick);
            // 
            // FxCPH
            // 
            this.FxCPH.DataPropertyName = "CPH";
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FxCPH.DefaultCellStyle = dataGridViewCellStyle6;
            this.FxCPH.HeaderText = "已登记车牌";
            this.FxCPH.Name = "FxCPH";
            this.FxCPH.ReadOnly = true;
            this.FxCPH.Width = 193;
            // 
            // CarValidMachine
            // 
            this.CarValidMachine.DataPropertyName = "CarValidMachine";
            this.CarValidMachine.HeaderText = "CarValidMachine";
            this.CarValidMachine.Name = "CarValidMachine";
            this.CarValidMachine.ReadOnly = true;
            this.CarValidMachine.Visible = false;
            // 
            // btnMore
            // 
            this.btnMore.BackColor = System.Drawing.Color.LightGray;
            this.btnMore.FlatAppearance.BorderSize = 0;
            this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMore.Font = new System.Drawing.Font("宋体", 15F);
            this.btnMore.ForeColor = System.Drawing.Color.White;
            this.btnMore.Location = new System.Drawing.Point(369, 40);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(56, 36);
            this.btnMore.TabIndex = 238;
            this.btnMore.Text = "...";
            this.btnMore.UseCompatibleTextRendering = true;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnMore.Click += new System.EventHandler(this.BtnMore_Click);
            // 
            // grpFindCPHWhere
            // 
            this.grpFindCPHWhere.Controls.Add(this.btnSelect);
            this.grpFindCPHWhere.Controls.Add(this.lblNoInTimeTitle);
            this.grpFindCPHWhere.Controls.Add(this.dtpStart);
            this.grpFindCPHWhere.Controls.Add(this.lblTo1Title);
            this.grpFindCPHWhere.Controls.Add(this.dtpEnd);
            this.grpFindCPHWhere.Controls.Add(this.cmbInGateName);
            this.grpFindCPHWhere.Controls.Add(this.lblInNameTitle);
            this.grpFindCPHWhere.Font = new System.Drawing.Font("宋体", 14.25F);
            this.grpFindCPHWhere.Location = new System.Drawing.Point(369, 78);
            this.grpFindCPHWhere.Name = "grpFindCPHWhere";
            this.grpFindCPHWhere.Size = new System.Drawing.Size(347, 210);
            this.grpFindCPHWhere.TabIndex = 237;
            this.grpFindCPHWhere.TabStop = false;
            this.grpFindCPHWhere.Text = "按条件查询";
            this.grpFindCPHWhere.Visible = false;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.LightGray;
            this.btnSelect.FlatAppearance.BorderSize = 0;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Font = new System.Drawing.Font("宋体", 18F);
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.Location = new System.Drawing.Point(221, 164);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(105, 33);
            this.btnSelect.TabIndex = 238;
            this.btnSelect.Text = "查  询";
            this.btnSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelect.UseCompatibleTextRendering = true;
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnSelect.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // lblNoInTimeTitle
            // 
            this.lblNoInTimeTitle.AutoSize = true;
            this.lblNoInTimeTitle.Location = new System.Drawing.Point(7, 68);
            this.lblNoInTimeTitle.Name = "lblNoInTimeTitle";
            this.lblNoInTimeTitle.Size = new System.Drawing.Size(95, 19);
            this.lblNoInTimeTitle.TabIndex = 19;
            this.lblNoInTimeTitle.Text = "入场时间:";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(107, 64);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ShowUpDown = true;
            this.dtpStart.Size = new System.Drawing.Size(219, 29);
            this.dtpStart.TabIndex = 20;
            // 
            // lblTo1Title
            // 
            this.lblTo1Title.AutoSize = true;
            this.lblTo1Title.Location = new System.Drawing.Point(187, 99);
            this.lblTo1Title.Name = "lblTo1Title";
            this.lblTo1Title.Size = new System.Drawing.Size(28, 19);
            this.lblTo1Title.TabIndex = 21;
            this.lblTo1Title.Text = "到";
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(107, 127);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ShowUpDown = true;
            this.dtpEnd.Size = new System.Drawing.Size(219, 29);
            this.dtpEnd.TabIndex = 22;
            // 
            // cmbInGateName
            // 
            this.cmbInGateName.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbInGateName.FormattingEnabled = true;
            this.cmbInGateName.Location = new System.Drawing.Point(107, 28);
            this.cmbInGateName.Name = "cmbInGateName";
            this.cmbInGateName.Size = new System.Drawing.Size(219, 27);
            this.cmbInGateName.TabIndex = 18;
            // 
            // lblInNameTitle
            // 
            this.lblInNameTitle.AutoSize = true;
            this.lblInNameTitle.Location = new System.Drawing.Point(6, 31);
            this.lblInNameTitle.Name = "lblInNameTitle";
            this.lblInNameTitle.Size = new System.Drawing.Size(95, 19);
            this.lblInNameTitle.TabIndex = 0;
            this.lblInNameTitle.Text = "入口名称:";
            // 
            // lblOutCPH
            // 
            this.lblOutCPH.AutoSize = true;
            this.lblOutCPH.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOutCPH.Location = new System.Drawing.Point(54, 8);
            this.lblOutCPH.Name = "lblOutCPH";
            this.lblOutCPH.Size = new System.Drawing.Size(106, 24);
            this.lblOutCPH.TabIndex = 234;
            this.lblOutCPH.Text = "粤B12345";
            // 
            // lblNoInTip
            // 
            this.lblNoInTip.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNoInTip.Location = new System.Drawing.Point(440, 48);
            this.lblNoInTip.Name = "lblNoInTip";
            this.lblNoInTip.Size = new System.Drawing.Size(285, 22);
            this.lblNoInTip.TabIndex = 229;
            this.lblNoInTip.Text = "(手动输入车牌可以模糊查询)";
            // 
            // btnNoRecordOpen
            // 
            this.btnNoRecordOpen.BackColor = System.Drawing.Color.LightGray;
            this.btnNoRecordOpen.FlatAppearance.BorderSize = 0;
            this.btnNoRecordOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNoRecordOpen.Font = new System.Drawing.Font("宋体", 18F);
            this.btnNoRecordOpen.ForeColor = System.Drawing.Color.White;
            this.btnNoRecordOpen.Location = new System.Drawing.Point(369, 307);
            this.btnNoRecordOpen.Name = "btnNoRecordOpen";
            this.btnNoRecordOpen.Size = new System.Drawing.Size(215, 33);
            this.btnNoRecordOpen.TabIndex = 16;
            this.btnNoRecordOpen.Text = "无入场记录放行";
            this.btnNoRecordOpen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNoRecordOpen.UseCompatibleTextRendering = true;
            this.btnNoRecordOpen.UseVisualStyleBackColor = false;
            this.btnNoRecordOpen.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnNoRecordOpen.Click += new System.EventHandler(this.BtnNoRecordOpen_Click);
            // 
            // btnNoInParkRecordOK
            // 
            this.btnNoInParkRecordOK.BackColor = System.Drawing.Color.LightGray;
            this.btnNoInParkRecordOK.Enabled = false;
            this.btnNoInParkRecordOK.FlatAppearance.BorderSize = 0;
            this.btnNoInParkRecordOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNoInParkRecordOK.Font = new System.Drawing.Font("宋体", 18F);
            this.btnNoInParkRecordOK.ForeColor = System.Drawing.Color.White;
            this.btnNoInParkRecordOK.Location = new System.Drawing.Point(590, 307);
            this.btnNoInParkRecordOK.Name = "btnNoInParkRecordOK";
            this.btnNoInParkRecordOK.Size = new System.Drawing.Size(126, 33);
            this.btnNoInParkRecordOK.TabIndex = 16;
            this.btnNoInParkRecordOK.Text = "确  定";
            this.btnNoInParkRecordOK.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNoInParkRecordOK.UseCompatibleTextRendering = true;
            this.btnNoInParkRecordOK.UseVisualStyleBackColor = false;
            this.btnNoInParkRecordOK.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnNoInParkRecordOK.Click += new System.EventHandler(this.BtnNoInParkRecordOK_Click);
            // 
            // lblNotice
            // 
            this.lblNotice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.lblNotice.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNotice.ForeColor = System.Drawing.Color.Red;
            this.lblNotice.Location = new System.Drawing.Point(169, 8);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(394, 24);
            this.lblNotice.TabIndex = 7;
            this.lblNotice.Text = "没找到入场记录，请在下面手动查找";
            // 
            // txtCPH0
            // 
            this.txtCPH0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCPH0.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCPH0.Location = new System.Drawing.Point(168, 41);
            this.txtCPH0.Name = "txtCPH0";
            this.txtCPH0.Size = new System.Drawing.Size(196, 35);
            this.txtCPH0.TabIndex = 22;
            this.txtCPH0.Tag = "0";
            this.txtCPH0.TextChanged += new System.EventHandler(this.TxtCPH0_TextChanged);
            this.txtCPH0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtCPH0_KeyPress);
            // 
            // lblFindCPHTitle
            // 
            this.lblFindCPHTitle.AutoSize = true;
            this.lblFindCPHTitle.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFindCPHTitle.Location = new System.Drawing.Point(54, 43);
            this.lblFindCPHTitle.Name = "lblFindCPHTitle";
            this.lblFindCPHTitle.Size = new System.Drawing.Size(130, 24);
            this.lblFindCPHTitle.TabIndex = 0;
            this.lblFindCPHTitle.Text = "查找车牌：";
            // 
            // lblInTime
            // 
            this.lblInTime.AutoSize = true;
            this.lblInTime.BackColor = System.Drawing.Color.Transparent;
            this.lblInTime.Font = new System.Drawing.Font("宋体", 15F);
            this.lblInTime.ForeColor = System.Drawing.Color.Black;
            this.lblInTime.Location = new System.Drawing.Point(0, 33);
            this.lblInTime.Name = "lblInTime";
            this.lblInTime.Size = new System.Drawing.Size(89, 20);
            this.lblInTime.TabIndex = 242;
            this.lblInTime.Text = "入场时间";
            // 
            // lblInComparePhotosTitle
            // 
            this.lblInComparePhotosTitle.AutoSize = true;
            this.lblInComparePhotosTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInComparePhotosTitle.Location = new System.Drawing.Point(0, 4);
            this.lblInComparePhotosTitle.Name = "lblInComparePhotosTitle";
            this.lblInComparePhotosTitle.Size = new System.Drawing.Size(129, 20);
            this.lblInComparePhotosTitle.TabIndex = 240;
            this.lblInComparePhotosTitle.Text = "入场对比图片";
            // 
            // lblOutComparePhotosTitle
            // 
            this.lblOutComparePhotosTitle.AutoSize = true;
            this.lblOutComparePhotosTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOutComparePhotosTitle.Location = new System.Drawing.Point(382, 4);
            this.lblOutComparePhotosTitle.Name = "lblOutComparePhotosTitle";
            this.lblOutComparePhotosTitle.Size = new System.Drawing.Size(129, 20);
            this.lblOutComparePhotosTitle.TabIndex = 241;
            this.lblOutComparePhotosTitle.Text = "出场抓拍图片";
            // 
            // picOutGate
            // 
            this.picOutGate.Image = global::UI.Properties.Resources.Car2;
            this.picOutGate.Location = new System.Drawing.Point(389, 33);
            this.picOutGate.Name = "picOutGate";
            this.picOutGate.Size = new System.Drawing.Size(386, 258);
            this.picOutGate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picOutGate.TabIndex = 239;
            this.picOutGate.TabStop = false;
            // 
            // picInGate
            // 
            this.picInGate.Image = global::UI.Properties.Resources.Car2;
            this.picInGate.Location = new System.Drawing.Point(0, 33);
            this.picInGate.Name = "picInGate";
            this.picInGate.Size = new System.Drawing.Size(386, 258);
            this.picInGate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picInGate.TabIndex = 238;
            this.picInGate.TabStop = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Controls.Add(this.btnDCWquery);
            this.pnlButtons.Controls.Add(this.btnDiscoverSF);
            this.pnlButtons.Controls.Add(this.btnVoice);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Controls.Add(this.btnCutOff);
            this.pnlButtons.Controls.Add(this.btnCancelCharge);
            this.pnlButtons.Controls.Add(this.btnPapers);
            this.pnlButtons.Controls.Add(this.btnFree);
            this.pnlButtons.Enabled = false;
            this.pnlButtons.Location = new System.Drawing.Point(3, 1);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(163, 434);
            this.pnlButtons.TabIndex = 80;
            this.pnlButtons.Visible = false;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.LightGray;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(9, 11);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(146, 36);
            this.btnBack.TabIndex = 78;
            this.btnBack.Text = "重新匹配&R";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBack.UseCompatibleTextRendering = true;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // btnDCWquery
            // 
            this.btnDCWquery.BackColor = System.Drawing.Color.LightGray;
            this.btnDCWquery.FlatAppearance.BorderSize = 0;
            this.btnDCWquery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDCWquery.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnDCWquery.ForeColor = System.Drawing.Color.White;
            this.btnDCWquery.Location = new System.Drawing.Point(9, 58);
            this.btnDCWquery.Name = "btnDCWquery";
            this.btnDCWquery.Size = new System.Drawing.Size(146, 36);
            this.btnDCWquery.TabIndex = 79;
            this.btnDCWquery.Text = "多车查询&D";
            this.btnDCWquery.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDCWquery.UseCompatibleTextRendering = true;
            this.btnDCWquery.UseVisualStyleBackColor = false;
            this.btnDCWquery.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnDCWquery.Click += new System.EventHandler(this.BtnDCWquery_Click);
            // 
            // btnDiscoverSF
            // 
            this.btnDiscoverSF.BackColor = System.Drawing.Color.LightGray;
            this.btnDiscoverSF.FlatAppearance.BorderSize = 0;
            this.btnDiscoverSF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscoverSF.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnDiscoverSF.ForeColor = System.Drawing.Color.White;
            this.btnDiscoverSF.Location = new System.Drawing.Point(9, 152);
            this.btnDiscoverSF.Name = "btnDiscoverSF";
            this.btnDiscoverSF.Size = new System.Drawing.Size(146, 36);
            this.btnDiscoverSF.TabIndex = 72;
            this.btnDiscoverSF.Text = "收费检测&J";
            this.btnDiscoverSF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDiscoverSF.UseCompatibleTextRendering = true;
            this.btnDiscoverSF.UseVisualStyleBackColor = false;
            this.btnDiscoverSF.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnDiscoverSF.Click += new System.EventHandler(this.btnDiscoverSF_Click);
            // 
            // btnVoice
            // 
            this.btnVoice.BackColor = System.Drawing.Color.LightGray;
            this.btnVoice.FlatAppearance.BorderSize = 0;
            this.btnVoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoice.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnVoice.ForeColor = System.Drawing.Color.White;
            this.btnVoice.Location = new System.Drawing.Point(9, 246);
            this.btnVoice.Name = "btnVoice";
            this.btnVoice.Size = new System.Drawing.Size(146, 36);
            this.btnVoice.TabIndex = 73;
            this.btnVoice.Text = "语音报价&Y";
            this.btnVoice.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnVoice.UseCompatibleTextRendering = true;
            this.btnVoice.UseVisualStyleBackColor = false;
            this.btnVoice.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnVoice.Click += new System.EventHandler(this.BtnVoice_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.LightGray;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Location = new System.Drawing.Point(9, 105);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(146, 36);
            this.btnPrint.TabIndex = 77;
            this.btnPrint.Text = "打印小票&P";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrint.UseCompatibleTextRendering = true;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // btnCutOff
            // 
            this.btnCutOff.BackColor = System.Drawing.Color.LightGray;
            this.btnCutOff.FlatAppearance.BorderSize = 0;
            this.btnCutOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCutOff.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnCutOff.ForeColor = System.Drawing.Color.White;
            this.btnCutOff.Location = new System.Drawing.Point(7, 293);
            this.btnCutOff.Name = "btnCutOff";
            this.btnCutOff.Size = new System.Drawing.Size(146, 36);
            this.btnCutOff.TabIndex = 74;
            this.btnCutOff.Text = "开闸放行&E";
            this.btnCutOff.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCutOff.UseCompatibleTextRendering = true;
            this.btnCutOff.UseVisualStyleBackColor = false;
            this.btnCutOff.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnCutOff.Click += new System.EventHandler(this.BtnCutOff_Click);
            // 
            // btnCancelCharge
            // 
            this.btnCancelCharge.BackColor = System.Drawing.Color.LightGray;
            this.btnCancelCharge.FlatAppearance.BorderSize = 0;
            this.btnCancelCharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelCharge.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnCancelCharge.ForeColor = System.Drawing.Color.White;
            this.btnCancelCharge.Location = new System.Drawing.Point(9, 199);
            this.btnCancelCharge.Name = "btnCancelCharge";
            this.btnCancelCharge.Size = new System.Drawing.Size(146, 36);
            this.btnCancelCharge.TabIndex = 71;
            this.btnCancelCharge.Text = "取消收费&C";
            this.btnCancelCharge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancelCharge.UseCompatibleTextRendering = true;
            this.btnCancelCharge.UseVisualStyleBackColor = false;
            this.btnCancelCharge.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnCancelCharge.Click += new System.EventHandler(this.BtnCancelCharge_Click);
            // 
            // btnPapers
            // 
            this.btnPapers.BackColor = System.Drawing.Color.LightGray;
            this.btnPapers.FlatAppearance.BorderSize = 0;
            this.btnPapers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPapers.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnPapers.ForeColor = System.Drawing.Color.White;
            this.btnPapers.Location = new System.Drawing.Point(9, 340);
            this.btnPapers.Name = "btnPapers";
            this.btnPapers.Size = new System.Drawing.Size(146, 36);
            this.btnPapers.TabIndex = 75;
            this.btnPapers.Text = "证件抓拍&Z";
            this.btnPapers.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPapers.UseCompatibleTextRendering = true;
            this.btnPapers.UseVisualStyleBackColor = false;
            this.btnPapers.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnPapers.Click += new System.EventHandler(this.BtnPapers_Click);
            // 
            // btnFree
            // 
            this.btnFree.BackColor = System.Drawing.Color.LightGray;
            this.btnFree.FlatAppearance.BorderSize = 0;
            this.btnFree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFree.Font = new System.Drawing.Font("宋体", 20.25F);
            this.btnFree.ForeColor = System.Drawing.Color.White;
            this.btnFree.Location = new System.Drawing.Point(9, 387);
            this.btnFree.Name = "btnFree";
            this.btnFree.Size = new System.Drawing.Size(146, 36);
            this.btnFree.TabIndex = 76;
            this.btnFree.Text = "免费放行&F";
            this.btnFree.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFree.UseCompatibleTextRendering = true;
            this.btnFree.UseVisualStyleBackColor = false;
            this.btnFree.EnabledChanged += new System.EventHandler(this.Button_EnabledChanged);
            this.btnFree.Click += new System.EventHandler(this.BtnFree_Click);
            // 
            // pnlBar
            // 
            this.pnlBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(143)))), ((int)(((byte)(227)))));
            this.pnlBar.Controls.Add(this.lblBarTip);
            this.pnlBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBar.Location = new System.Drawing.Point(0, 687);
            this.pnlBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(956, 28);
            this.pnlBar.TabIndex = 2;
            // 
            // lblBarTip
            // 
            this.lblBarTip.AutoSize = true;
            this.lblBarTip.Font = new System.Drawing.Font("宋体", 14F);
            this.lblBarTip.ForeColor = System.Drawing.Color.White;
            this.lblBarTip.Location = new System.Drawing.Point(5, 4);
            this.lblBarTip.Name = "lblBarTip";
            this.lblBarTip.Size = new System.Drawing.Size(0, 19);
            this.lblBarTip.TabIndex = 0;
            // 
            // timerAutoClsoeWindows
            // 
            this.timerAutoClsoeWindows.Interval = 1000;
            this.timerAutoClsoeWindows.Tick += new System.EventHandler(this.TimerAutoClsoeWindows_Tick);
            // 
            // timerBar
            // 
            this.timerBar.Interval = 300;
            this.timerBar.Tick += new System.EventHandler(this.TimerBar_Tick);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            // 
            // ParkingChargeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(956, 715);
            this.Controls.Add(this.tlpnlMain);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ParkingChargeForm";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "车辆出场收费";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParkingChargeForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ParkingChargeForm_KeyDown);
            this.tlpnlMain.ResumeLayout(false);
            this.tlpnlMain.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlLoading.ResumeLayout(false);
            this.pnlLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.pnlNoInParkRecord.ResumeLayout(false);
            this.pnlNoInParkRecord.PerformLayout();
            this.pnlNoInParkRecordContent.ResumeLayout(false);
            this.pnlNoInParkRecordContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFX)).EndInit();
            this.grpFindCPHWhere.ResumeLayout(false);
            this.grpFindCPHWhere.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOutGate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInGate)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlBar.ResumeLayout(false);
            this.pnlBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
