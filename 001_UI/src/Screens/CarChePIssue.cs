using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Card
{
    /// <summary>
    /// 车牌发卡：登记车牌（自动卡号 88xxxxxx、自动人员编号 Axxxxx），卡类、有效期、金额。
    /// IDIssue reuses it with a typed card number.
    /// </summary>
    public class CarChePIssue : ScreenForm
    {
        protected readonly IssueCardBLL bll = new IssueCardBLL();
        readonly bool byCard;
        public readonly TextBox txtCardNO, txtCPH, txtName, txtTel;
        public readonly ComboBox cboType;
        public readonly DateTimePicker dtStart, dtEnd;
        public readonly NumericUpDown numMoney;

        public CarChePIssue() : this(false) { }
        protected CarChePIssue(bool byCard) : base(byCard ? "ID卡发行" : "车牌发卡")
        {
            this.byCard = byCard;
            txtCardNO = Txt("卡号", "", 90);
            txtCardNO.Enabled = byCard;
            txtCPH = Txt("车牌", "", 90);
            txtName = Txt("姓名", "", 90);
            txtTel = Txt("电话", "", 100);
            Br();
            cboType = Cbo("卡类", new CardTypeSetBLL().GetGetCardTypeToTrue(), "CardType", "Identifying");
            dtStart = Date("有效期", DateTime.Today, false);
            dtEnd = Date("至", DateTime.Today.AddMonths(1), false);
            numMoney = Num("金额", 0, 1000000, 2);
            Btn("发行", Save);
            Btn("退出", Close);
            Reload = () => Bind(byCard ? bll.GetWhereFaXing().Tables[0] : bll.GetCarChePIss());
        }

        public void Save()
        {
            // In plate mode the card box is disabled, so card stays empty and Issue assigns the
            // next 88 number.
            string cph = txtCPH.Text.Trim().ToUpper(), card = txtCardNO.Text.Trim();
            if (cboType.SelectedValue == null) { Tip("请选择卡类！"); return; }
            if (!byCard && cph == "") { Tip("车牌号不能为空！"); return; }
            if (byCard && card == "") { Tip("卡号不能为空！"); return; }
            if (byCard && bll.IfCardNOExitsbt(card)) { Tip("该卡号已发行！"); return; }
            // The plate must be unused in card mode as well, whenever one is given.
            if (cph != "" && bll.IfCPHExitsbt(cph)) { Tip("该车牌已登记！"); return; }
            if (dtEnd.Value < dtStart.Value) { Tip("结束日期不能早于开始日期！"); return; }
            // The end is inclusive: choosing the 5th stores the 5th at 23:59:59, so a same-day
            // range is valid.
            int rc = Issue(card, cph, txtName.Text.Trim(), txtTel.Text.Trim(), cboType.SelectedValue.ToString(), dtStart.Value.Date, dtEnd.Value.Date.AddDays(1).AddSeconds(-1), numMoney.Value, byCard);
            if (Result(rc, "发行成功！")) Log(Text, (card == "" ? "" : card + " ") + cph);
        }

        /// <summary>Creates the person and the card; an empty card number takes the next 88xxxxxx.</summary>
        public static int Issue(string card, string cph, string name, string tel, string type, DateTime start, DateTime end, decimal money, bool byCard)
        {
            var bll = new IssueCardBLL();
            var pb = new PersonnelBLL();
            if (card == "")
            {
                var t = bll.GetAutoCardNo();
                // The next number is the last plus one, or 1 when there is none or it is not
                // numeric. Last 41 gives "88000042"; past 999999 the number grows beyond six
                // digits.
                int n = t.Rows.Count > 0 && int.TryParse(t.Rows[0][0].ToString(), out int last) ? last + 1 : 1;
                card = "88" + n.ToString("000000");
            }
            var tu = pb.GetAutoUsernoPersonnel();
            // The person number follows the same scheme: last 7 gives "A00008".
            int u = tu.Rows.Count > 0 && int.TryParse(tu.Rows[0][0].ToString(), out int lu) ? lu + 1 : 1;
            var p = New<PersonnelModel>();
            // With no name entered, the plate is used as the person's name.
            p.UserNO = "A" + u.ToString("00000"); p.UserName = name == "" ? cph : name; p.TelNumber = tel; p.MobNumber = tel; p.CPH = cph;
            pb.PersonnelAddCpdj(p);
            var m = New<IssueCardModel>();
            // The card row carries the person's UserNO and name, tying it to the person written
            // just above.
            m.CardNO = card; m.UserNO = p.UserNO; m.UserName = p.UserName; m.CPH = cph; m.CarCardType = type; m.CardState = "0";
            m.CarValidStartDate = start; m.CarValidEndDate = end; m.Balance = money; m.SubSystem = "1";
            m.CarValidMachine = new string('0', 32);   // valid at every controller (a bit a controller, 1 barred)
            m.IssueUserCard = m.CarIssueUserCard = PubVal.sUserCard; m.DownloadSignal = "0";
            // Returns the add count unchanged; callers treat a value above zero as success.
            return byCard ? bll.ICAdd(m) : bll.ICAddCpDj(m);
        }
    }
}
