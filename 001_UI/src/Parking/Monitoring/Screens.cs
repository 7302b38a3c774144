using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using UI.CR;

namespace UI.CR
{
    public static class DelegateCollective
    {
        /// <summary>Hands a held car's data (lane, card, plate, …) back to the monitoring window to let it in.</summary>
        public delegate void ParkingMonitoringUpdateCPHHandler(List<string> data);
    }
}

namespace UI.Parking
{
    /// <summary>A small confirm window: a message and OK/Cancel, calling back on OK.</summary>
    public class ConfirmForm : Form
    {
        protected readonly Label Message = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        protected readonly Button BtnOK = new Button { Text = "确定", Dock = DockStyle.Bottom }, BtnCancel = new Button { Text = "取消", Dock = DockStyle.Bottom };
        public ConfirmForm(string title, string message, Action onOk)
        {
            Text = title; Message.Text = message; Width = 360; Height = 200; StartPosition = FormStartPosition.CenterScreen;
            // Docking lays out the last-added control first. OK takes the bottom edge, Cancel sits
            // above it, and the Fill label, added first, gets what is left. Adding the label last
            // would lay it out before the buttons and put it under them.
            Controls.Add(Message); Controls.Add(BtnCancel); Controls.Add(BtnOK);
            // onOk runs before the window closes. If it throws, the window stays open with no
            // DialogResult set. Handlers that subclasses add to BtnOK run after this one, so they
            // run once the window is already closed.
            BtnOK.Click += (s, e) => { onOk?.Invoke(); DialogResult = DialogResult.OK; Close(); };
            BtnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
        }
    }

    /// <summary>Manual gate opening of a lane: opens its gate, then the handler takes the lane's picture.</summary>
    public class ParkingOpen : ConfirmForm
    {
        /// <summary>
        /// The title falls back to the lane number when lane lies beyond Channels. OK, however,
        /// indexes Channels[lane] and m_hLPRClient[lane] directly, so lane must be within both.
        /// </summary>
        public ParkingOpen(ParkingMonitoring.ParkingMonitoringWHandler open, int lane, int robot)
            : base("手动开闸", "确认打开 " + (Model.PubVal.Channels.Length > lane ? Model.PubVal.Channels[lane].sInOutName : lane.ToString()) + " 的道闸？", () =>
            {
                var ch = Model.PubVal.Channels[lane];
                SendVoice.SendOpen(null, ch.iCtrlID, ch.sIP, 12, 5, ParkingMonitoring.m_hLPRClient[lane], ch.iXieYi);
                // The gate is sent the open command before the picture is taken.
                open(lane);   //抓拍车辆图片
            }) { }
    }

    /// <summary>Asks the operator to let a held car in (full park, unknown plate): OK passes its data back.</summary>
    public class ParKingTempCPH : ConfirmForm
    {
        /// <summary>
        /// data[2] is shown only when data has more than two items; otherwise the text is empty.
        /// update gets the whole list before display runs.
        /// </summary>
        public ParKingTempCPH(List<string> data, UI.CR.DelegateCollective.ParkingMonitoringUpdateCPHHandler update, int robot, ParkingMonitoringDisplayInformationHandler display, string title)
            : base(title, title + "：" + (data.Count > 2 ? data[2] : ""), () => { update(data); display?.Invoke(title + "：" + (data.Count > 2 ? data[2] : "")); })
        {
            Name = "ParKingTempCPH";
        }
    }

    /// <summary>A car without plate at an entry: on OK it goes in as a temporary car under the lane's number of the moment (the
    /// number its picture's watermark shows), with the picture handed in, and the lane's gate opens.</summary>
    public class ParkingInNOCPH : ConfirmForm
    {
        public string UserNO;
        public ParkingInNOCPH(string pic, int lane, int remain, Action refresh, int robot)
            : base("无牌车入场", "剩余车位：" + remain + "，确认无牌车入场？", null)
        {
            var ch = Model.PubVal.Channels[lane];
            // The card number is taken once, when the window is built, not when OK is pressed. A
            // window left open therefore keeps the number it got at that moment.
            string cardNo = CR.CR.GetAutoCPHCardNO(ch.iCtrlID);
            BtnOK.Click += (s, e) =>
            {
                // InTime is cut to the whole minute, e.g. 08:15:47 is stored as 08:15:00. The car
                // enters with an empty plate, which is what ParkingOutNoCPH searches for.
                new BLL.ParkingSetBLL().AddAdmission_New(new Model.AdmissionModel
                {
                    CardNO = cardNo,
                    CPH = "",
                    CardType = "TmpA",
                    InTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:00")),
                    OutTime = DateTime.Now,
                    InGateName = ch.sInOutName,
                    InOperator = Model.PubVal.sUserName,
                    InOperatorCard = Model.PubVal.sUserCard,
                    OutOperatorCard = "",
                    OutOperator = "",
                    SFJE = 0,
                    SFTime = DateTime.Now,
                    OvertimeSFTime = DateTime.Now,
                    InOut = ch.iInOut,
                    BigSmall = ch.iBigSmall,
                    InUser = "",
                    OutUser = "",
                    InPic = pic,
                    SFOperatorCard = "无牌车"
                }, 20);
                // Voice, then open, then refresh, all after the admission record is written.
                SendVoice.VoiceLoad(null, ch.iCtrlID, ch.sIP, "42", ParkingMonitoring.m_nSerialHandle[lane], ch.iXieYi);
                SendVoice.SendOpen(null, ch.iCtrlID, ch.sIP, 12, 5, ParkingMonitoring.m_hLPRClient[lane], ch.iXieYi);
                refresh?.Invoke();
            };
        }
    }

    /// <summary>A car without plate at an exit: the operator picks it among the cars in the park without a plate; it leaves at
    /// the lane as a temporary car, charged for its stay as the charge window charges it (cash), and the lane's gate opens.</summary>
    public partial class ParkingOutNoCPH : Form
    {
        private readonly string pic;
        private readonly int lane;
        private readonly Action refresh;
        private readonly BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();

        public ParkingOutNoCPH(string pic, int lane, Action refresh, AsyncTCPServer server, Dictionary<string, TCPClientState> clients, int robot)
        {
            InitializeComponent();
            this.pic = pic;
            this.lane = lane;
            this.refresh = refresh;
        }

        /// <summary>The cars in the park without a plate, latest first.</summary>
        private void ParkingOutNoCPH_Load(object sender, EventArgs e)
        {
            lblGate.Text = "出口：" + Model.PubVal.Channels[lane].sInOutName;
            dgvCar.AutoGenerateColumns = false;
            // The filter is passed as SQL text. It lists only cars whose CPH is null or empty,
            // latest entry first.
            dgvCar.DataSource = bll.GetMyCarComeRecord(" (CPH is null or CPH='') order by InTime desc");
        }

        /// <summary>
        /// Null when there is no current row or the row is not bound to a DataRowView.
        /// </summary>
        private DataRow Picked => (dgvCar.CurrentRow?.DataBoundItem as DataRowView)?.Row;

        /// <summary>A temporary car's fee for the stay (the charge rules' procedure).</summary>
        private static decimal Money(DataRow r, DateTime outTime) => CR.CR.GetMONEY("TmpA", Convert.ToDateTime(r["InTime"]), outTime, 0);

        private void dgvCar_SelectionChanged(object sender, EventArgs e)
        {
            DataRow r = Picked;
            // The fee shown is worked out when the selection changes. OK works it out again at its
            // own time, so the two can differ if time passes in between.
            lblSFJE.Text = "收费：" + (r == null ? "" : Money(r, DateTime.Now).ToString("0.00") + " 元");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataRow r = Picked;
            if (r == null)
            {
                MessageBox.Show("请选择出场的无牌车！", "提示");
                return;
            }
            var ch = Model.PubVal.Channels[lane];
            string cardNo = r["CardNO"].ToString();
            DateTime inTime = Convert.ToDateTime(r["InTime"]);
            // The round trip through the string drops the milliseconds, e.g. 08:15:47.623 becomes
            // 08:15:47. The same value then goes into the out record, the fee and
            // UpdateOutRecords.
            DateTime outTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            decimal money = Money(r, outTime);
            // SFJE and YSJE both take the full fee, because this exit applies no discount.
            bll.AddOutName_New(new Model.OutNameModel
            {
                CardNO = cardNo,
                CPH = r["CPH"].ToString(),
                CardType = "TmpA",
                InTime = inTime,
                OutTime = outTime,
                InGateName = r["InGateName"].ToString(),
                OutGateName = ch.sInOutName,
                OutOperator = Model.PubVal.sUserName,
                OutOperatorCard = Model.PubVal.sUserCard,
                SFJE = money,
                YSJE = money,
                SFTime = outTime,
                OvertimeSFTime = DateTime.Now,
                OutPic = pic,
                InOut = ch.iInOut,
                BigSmall = ch.iBigSmall
            }, 20);
            bll.UpdateOutRecords(cardNo, "TmpA", inTime, money, outTime, ch.sInOutName, 2, "", money, ch.sInOutName, "",
                PayTypeUtil.GetEnumDescription(EnumPayType.OfflineCash), false, "", false, 0, 0, "");
            // The gate opens only after both record calls have returned.
            SendVoice.SendOpen(null, ch.iCtrlID, ch.sIP, 12, 5, ParkingMonitoring.m_hLPRClient[lane], ch.iXieYi);
            refresh?.Invoke();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    public class ParkingWriteTempCar : ConfirmForm
    {
        public ParkingWriteTempCar() : base("临时车登记", "登记临时车", null) { }
    }

    /// <summary>Locks or unlocks a car in the park.</summary>
    public class ParkingLock : ConfirmForm
    {
        /// <summary>
        /// OK calls unlock with the plate first, then the lane.
        /// </summary>
        public ParkingLock(ParkingMonitoring.unlockcarde unlock, int lane, string cph)
            : base("车辆解锁", "解锁车辆 " + cph + "？", () => unlock(cph, lane)) { }
    }

    /// <summary>无卡放行: a car let out without a card at an exit lane of this PC, the one picked in the list (the first to start
    /// with): opens its gate, then the handler takes the lane's picture.</summary>
    public class ParkingComeDate : ConfirmForm
    {
        private readonly ComboBox cmbLane = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public ParkingComeDate(ParkingMonitoring.ParkingMonitoringWHandler open) : base("无卡放行", "确认无卡放行并开闸？", null)
        {
            var lanes = new List<int>();
            // Only lanes whose iInOut is not 0 are listed. lanes maps a list index back to a
            // channel index: with iInOut of [0,1,0,1], lanes is [1,3], and picking the second
            // entry opens channel 3.
            for (int i = 0; i < Model.PubVal.Channels.Length; i++)
                if (Model.PubVal.Channels[i].iInOut != 0) { lanes.Add(i); cmbLane.Items.Add(Model.PubVal.Channels[i].sInOutName); }
            // Setting index 0 on an empty list throws ArgumentOutOfRangeException, so the window
            // cannot be built without at least one listed lane.
            cmbLane.SelectedIndex = 0;
            // Added last, so docking lays it out first and it takes the top edge, above the
            // message.
            Controls.Add(cmbLane);
            // This handler runs after the base one, which has already set OK and closed the
            // window.
            BtnOK.Click += (s, e) =>
            {
                int lane = lanes[cmbLane.SelectedIndex];
                var ch = Model.PubVal.Channels[lane];
                SendVoice.SendOpen(null, ch.iCtrlID, ch.sIP, 12, 5, ParkingMonitoring.m_hLPRClient[lane], ch.iXieYi);
                open(lane);   //抓拍车辆图片
            };
        }
    }

    /// <summary>An expired or shared-space car: the operator decides to open the gate.</summary>
    public class Frmopen_break : ConfirmForm
    {
        public string sCardNO, sInTime, sCPH;
        public Frmopen_break(string ip, int ctrlId, int lane, Model.AdmissionModel model, int robot, ParkingMonitoringDisplayInformationHandler display)
            : base("确认开闸", "确认开闸放行？", null)
        {
            BtnOK.Click += (s, e) =>
            {
                // Passes 0 where the other windows pass the lane's m_hLPRClient handle. It uses
                // iXieYi 1 when lane lies beyond Channels.
                SendVoice.SendOpen(null, ctrlId, ip, 12, 5, 0, Model.PubVal.Channels.Length > lane ? Model.PubVal.Channels[lane].iXieYi : 1);
                // sCPH must be set by the caller after construction; when left null the message
                // shows "[]".
                display?.Invoke("[" + sCPH + "]确认开闸放行");
            };
        }
    }

    /// <summary>
    /// 免费车牌 (typed LEDSET and double-clicked in the monitoring window's plate box): the plates kept in AutoCPH (一键放行),
    /// listed, added and deleted.
    /// </summary>
    public partial class AddFreCPH : Form
    {
        private BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();

        public AddFreCPH()
        {
            InitializeComponent();
        }

        private void AddFreCPH_Load(object sender, EventArgs e)
        {
            dgvCPH.AutoGenerateColumns = false;
            BindCPH();
        }

        private void BindCPH()
        {
            dgvCPH.DataSource = bll.GetFreCPH();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The plate is trimmed and upper-cased before both the duplicate check and the insert,
            // so "ab12 " and "AB12" count as the same plate.
            string strCPH = txtCPH.Text.Trim().ToUpper();
            if (strCPH == "")
            {
                MessageBox.Show("车牌号不能为空！", "提示");
                txtCPH.Focus();
                return;
            }
            // The check and the insert are separate calls; any count above 0 counts as already
            // stored.
            if (bll.GetFreCPH(strCPH) > 0)
            {
                MessageBox.Show("该车牌已存在！", "提示");
                return;
            }
            bll.AddFreCPH(strCPH);
            txtCPH.Text = "";
            BindCPH();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvCPH.CurrentRow == null)
            {
                MessageBox.Show("请选择要删除的车牌！", "提示");
                return;
            }
            // Deletes by the colCPH cell of the current row, then reloads the list.
            bll.DeleteFreCPH(dgvCPH.CurrentRow.Cells["colCPH"].Value.ToString());
            BindCPH();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    partial class AddFreCPH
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtCPH = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvCPH = new System.Windows.Forms.DataGridView();
            this.colCPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCPH)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "车牌号：";
            // 
            // txtCPH
            // 
            this.txtCPH.Location = new System.Drawing.Point(71, 12);
            this.txtCPH.MaxLength = 10;
            this.txtCPH.Name = "txtCPH";
            this.txtCPH.Size = new System.Drawing.Size(120, 21);
            this.txtCPH.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(200, 10);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 25);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(266, 10);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 25);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(332, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvCPH
            // 
            this.dgvCPH.AllowUserToAddRows = false;
            this.dgvCPH.AllowUserToDeleteRows = false;
            this.dgvCPH.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCPH.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCPH});
            this.dgvCPH.Location = new System.Drawing.Point(12, 44);
            this.dgvCPH.MultiSelect = false;
            this.dgvCPH.Name = "dgvCPH";
            this.dgvCPH.ReadOnly = true;
            this.dgvCPH.RowHeadersVisible = false;
            this.dgvCPH.RowTemplate.Height = 23;
            this.dgvCPH.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCPH.Size = new System.Drawing.Size(380, 260);
            this.dgvCPH.TabIndex = 5;
            // 
            // colCPH
            // 
            this.colCPH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCPH.DataPropertyName = "CPH";
            this.colCPH.HeaderText = "车牌号";
            this.colCPH.Name = "colCPH";
            this.colCPH.ReadOnly = true;
            // 
            // AddFreCPH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 316);
            this.Controls.Add(this.dgvCPH);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtCPH);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFreCPH";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "免费车牌";
            this.Load += new System.EventHandler(this.AddFreCPH_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCPH)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCPH;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvCPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCPH;
    }
}

namespace UI.Personnel
{
    /// <summary>人像采集: the person (ID) camera's capture window, standing in for one with no person camera attached, which it
    /// says; 证件抓拍 takes the lane camera's picture before it opens.</summary>
    public class PersCam : UI.Parking.ConfirmForm
    {
        /// <summary>
        /// onOk is null, so OK and Cancel only close the window, with DialogResult OK or Cancel.
        /// </summary>
        public PersCam() : base("人像采集", "无摄像头", null) { }
    }
}
