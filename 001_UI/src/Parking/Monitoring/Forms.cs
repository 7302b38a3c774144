using System;
using System.Data;
using System.Windows.Forms;

namespace UI.Parking
{
    /// <summary>
    /// 多车查询 of the charge window: the cars of the charged car's user (its user number) still in the park, which hold the
    /// user's spaces when a car is charged as one of several (多车位多车收费), found as the monitoring window finds them
    /// (GetComeCount), under the charged car's plate and times.
    /// </summary>
    public partial class frmDCW_ChargeInfo : Form
    {
        /// <summary>
        /// Set by the opener before the window shows. Load only reads them, and a null shows as
        /// empty text in the labels.
        /// </summary>
        public string sUserNO, sInTime, sOutTime, sCPH;
        private BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();

        public frmDCW_ChargeInfo()
        {
            InitializeComponent();
        }

        private void frmDCW_ChargeInfo_Load(object sender, EventArgs e)
        {
            lblCPH.Text = "车牌号：" + sCPH + "    人员编号：" + sUserNO;
            lblTime.Text = "入场时间：" + sInTime + "    出场时间：" + sOutTime;
            // Without this the grid would add a column for every field of the table, beside the
            // five designer columns.
            dgvCar.AutoGenerateColumns = false;
            // The rows bind by name to CPH, CardNO, CardType, InTime and InGateName, so the table
            // GetComeCount returns must carry those fields.
            DataTable dt = bll.GetComeCount(sUserNO, sCPH, UI.CR.PubVal.bFZDCW);
            dgvCar.DataSource = dt;
            // Counts the rows returned, so it shows 0 when none are found.
            lblCount.Text = "场内车辆：" + dt.Rows.Count + " 辆";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    partial class frmDCW_ChargeInfo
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
            this.lblCPH = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.dgvCar = new System.Windows.Forms.DataGridView();
            this.colCPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCardNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCardType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInGateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCar)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCPH
            // 
            this.lblCPH.Location = new System.Drawing.Point(12, 9);
            this.lblCPH.Name = "lblCPH";
            this.lblCPH.Size = new System.Drawing.Size(560, 20);
            this.lblCPH.TabIndex = 0;
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(12, 31);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(560, 20);
            this.lblTime.TabIndex = 1;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(12, 53);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(560, 20);
            this.lblCount.TabIndex = 2;
            // 
            // dgvCar
            // 
            this.dgvCar.AllowUserToAddRows = false;
            this.dgvCar.AllowUserToDeleteRows = false;
            this.dgvCar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCPH,
            this.colCardNO,
            this.colCardType,
            this.colInTime,
            this.colInGateName});
            this.dgvCar.Location = new System.Drawing.Point(12, 76);
            this.dgvCar.Name = "dgvCar";
            this.dgvCar.ReadOnly = true;
            this.dgvCar.RowHeadersVisible = false;
            this.dgvCar.RowTemplate.Height = 23;
            this.dgvCar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCar.Size = new System.Drawing.Size(560, 200);
            this.dgvCar.TabIndex = 3;
            // 
            // colCPH
            // 
            this.colCPH.DataPropertyName = "CPH";
            this.colCPH.HeaderText = "车牌号";
            this.colCPH.Name = "colCPH";
            this.colCPH.ReadOnly = true;
            // 
            // colCardNO
            // 
            this.colCardNO.DataPropertyName = "CardNO";
            this.colCardNO.HeaderText = "卡号";
            this.colCardNO.Name = "colCardNO";
            this.colCardNO.ReadOnly = true;
            // 
            // colCardType
            // 
            this.colCardType.DataPropertyName = "CardType";
            this.colCardType.HeaderText = "卡类";
            this.colCardType.Name = "colCardType";
            this.colCardType.ReadOnly = true;
            // 
            // colInTime
            // 
            this.colInTime.DataPropertyName = "InTime";
            this.colInTime.HeaderText = "入场时间";
            this.colInTime.Name = "colInTime";
            this.colInTime.ReadOnly = true;
            this.colInTime.Width = 140;
            // 
            // colInGateName
            // 
            this.colInGateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colInGateName.DataPropertyName = "InGateName";
            this.colInGateName.HeaderText = "入场通道";
            this.colInGateName.Name = "colInGateName";
            this.colInGateName.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(497, 286);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmDCW_ChargeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 324);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvCar);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblCPH);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDCW_ChargeInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "多车查询";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDCW_ChargeInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCPH;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.DataGridView dgvCar;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInGateName;
        private System.Windows.Forms.Button btnClose;
    }
}
