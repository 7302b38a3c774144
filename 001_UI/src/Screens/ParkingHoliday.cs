using System;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>节假日设置：按类型登记或删除节假日日期（MyHoliday），收费与权限按此判断节假日。</summary>
    public class ParkingHoliday : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly ComboBox cboType;
        public readonly DateTimePicker dtFrom, dtTo;

        public ParkingHoliday() : base("节假日设置")
        {
            cboType = Cbo("类型", "节假日", "工作日");
            // The list follows the selected type.
            cboType.SelectedIndexChanged += (s, e) => Run(Reload);
            dtFrom = Date("从", DateTime.Today, false);
            dtTo = Date("到", DateTime.Today, false);
            Btn("增加", () =>
            {
                if (dtTo.Value.Date < dtFrom.Value.Date) { Tip("结束日期不能早于开始日期！"); return; }
                // Adds one date per day with both ends included, so an equal from and to adds a
                // single day.
                for (var d = dtFrom.Value.Date; d <= dtTo.Value.Date; d = d.AddDays(1)) bll.AddHoliday(d, cboType.Text);
                Log("节假日设置", cboType.Text + " " + dtFrom.Value.ToShortDateString() + "-" + dtTo.Value.ToShortDateString());
                Run(Reload);
            });
            // Deletes by date and type, so the same date under the other type stays.
            Btn("删除", () => { var d = Convert.ToDateTime(MustRow()["Dates"]); if (Ask("确定删除 " + d.ToShortDateString() + "？")) Result(bll.DeleteHoliday(d, cboType.Text), "删除成功！"); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetHoliday(cboType.Text));
        }
    }
}
