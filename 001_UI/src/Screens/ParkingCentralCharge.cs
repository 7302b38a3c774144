using System;
using System.Data;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 中央收费：按车牌查在场车辆，按收费标准算出停车费，收费后登记中心收费，车辆凭此在出口免收。
    /// </summary>
    public class ParkingCentralCharge : ScreenForm
    {
        public delegate void SendFun(string str, string level, DateTime dt);
        /// <summary>Operator change from this window (name, group, time).</summary>
        public static event SendFun SendToParent;
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtCPH;
        public readonly NumericUpDown numMoney;

        public ParkingCentralCharge() : base("中央收费")
        {
            txtCPH = Txt("车牌", "", 90);
            Btn("查询", () => Reload());
            numMoney = Num("应收", 0, 100000, 2);
            numMoney.ReadOnly = true;
            Btn("收费", Charge);
            Btn("退出", Close);
            Reload = () => Bind(bll.GetCentraCharge("%" + txtCPH.Text.Trim().ToUpper() + "%", "1=1"));
        }

        protected override void Picked()
        {
            var r = Row;
            if (r == null) return;
            // Clamped to the box's maximum, since setting Value above it throws.
            numMoney.Value = Math.Min(Fee(r, DateTime.Now), numMoney.Maximum);
        }

        /// <summary>
        /// The fee from entry time to outTime under the current charge type. CardType comes from
        /// the row.
        /// </summary>
        public decimal Fee(DataRow r, DateTime outTime) =>
            bll.GetMONE(PubVal.iChargeType, r["CardType"].ToString(), Convert.ToDateTime(r["InTime"]), outTime, 0);

        public void Charge()
        {
            var r = MustRow();
            // One timestamp is used for the fee and for every time field, so they agree.
            DateTime now = DateTime.Now;
            // The fee is recomputed at charge time, so it can differ from the amount shown when
            // the row was picked.
            decimal fee = Fee(r, now);
            if (!Ask("车牌 " + r["CPH"] + " 应收 " + fee + " 元，确定收费？")) return;
            var m = new OutNameModel
            {
                CardNO = r["CardNO"].ToString(), CPH = r["CPH"].ToString(), CardType = r["CardType"].ToString(), InTime = Convert.ToDateTime(r["InTime"]),
                OutTime = now, SFTime = now, OvertimeSFTime = now, SFJE = fee, YSJE = fee, InGateName = r["InGateName"].ToString(), SFGate = "中央收费",
                SFOperator = PubVal.sUserName, SFOperatorCard = PubVal.sUserCard, OutOperator = PubVal.sUserName, OutOperatorCard = PubVal.sUserCard,
                CarparkNO = PubVal.iParkingNo, InPic = r.Table.Columns.Contains("InPic") ? r["InPic"].ToString() : "", InUser = "", OutGateName = "", FreeReason = "", Temp5 = "", strDZ = ""
            };
            // Nothing else is written when adding the central charge fails.
            if (!bll.AddCentralCharge(m)) { Tip("收费失败！"); return; }
            bll.UpdateCentralCharge(m.CardNO, now);   // the entry carries the central mark: the exit charges only the time since
            Log("中央收费", m.CPH + " " + fee + "元");
            Tip("收费成功：" + fee + " 元。");
            Run(Reload);
        }
    }
}
