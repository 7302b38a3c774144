namespace UI.Parking
{
    partial class ParkingOutNoCPH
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dgvCar = new System.Windows.Forms.DataGridView();
            this.CardNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InGateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblGate = new System.Windows.Forms.Label();
            this.lblSFJE = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCar)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCar
            // 
            this.dgvCar.AllowUserToAddRows = false;
            this.dgvCar.AllowUserToDeleteRows = false;
            this.dgvCar.BackgroundColor = System.Drawing.Color.White;
            this.dgvCar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CardNO,
            this.InTime,
            this.InGateName});
            this.dgvCar.Location = new System.Drawing.Point(12, 12);
            this.dgvCar.MultiSelect = false;
            this.dgvCar.Name = "dgvCar";
            this.dgvCar.ReadOnly = true;
            this.dgvCar.RowHeadersVisible = false;
            this.dgvCar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCar.Size = new System.Drawing.Size(476, 240);
            this.dgvCar.TabIndex = 0;
            this.dgvCar.SelectionChanged += new System.EventHandler(this.dgvCar_SelectionChanged);
            // 
            // CardNO
            // 
            this.CardNO.DataPropertyName = "CardNO";
            this.CardNO.HeaderText = "卡号";
            this.CardNO.Name = "CardNO";
            this.CardNO.ReadOnly = true;
            this.CardNO.Width = 110;
            // 
            // InTime
            // 
            this.InTime.DataPropertyName = "InTime";
            this.InTime.HeaderText = "入场时间";
            this.InTime.Name = "InTime";
            this.InTime.ReadOnly = true;
            this.InTime.Width = 160;
            // 
            // InGateName
            // 
            this.InGateName.DataPropertyName = "InGateName";
            this.InGateName.HeaderText = "入口";
            this.InGateName.Name = "InGateName";
            this.InGateName.ReadOnly = true;
            this.InGateName.Width = 100;
            // 
            // lblGate
            // 
            this.lblGate.Location = new System.Drawing.Point(12, 264);
            this.lblGate.Name = "lblGate";
            this.lblGate.Size = new System.Drawing.Size(200, 23);
            this.lblGate.TabIndex = 1;
            this.lblGate.Text = "出口：";
            this.lblGate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSFJE
            // 
            this.lblSFJE.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblSFJE.ForeColor = System.Drawing.Color.Red;
            this.lblSFJE.Location = new System.Drawing.Point(228, 264);
            this.lblSFJE.Name = "lblSFJE";
            this.lblSFJE.Size = new System.Drawing.Size(260, 23);
            this.lblSFJE.TabIndex = 2;
            this.lblSFJE.Text = "收费：";
            this.lblSFJE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(302, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(400, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ParkingOutNoCPH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 342);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSFJE);
            this.Controls.Add(this.lblGate);
            this.Controls.Add(this.dgvCar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParkingOutNoCPH";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "无牌车出场";
            this.Load += new System.EventHandler(this.ParkingOutNoCPH_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvCar;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn InTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn InGateName;
        private System.Windows.Forms.Label lblGate;
        private System.Windows.Forms.Label lblSFJE;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
