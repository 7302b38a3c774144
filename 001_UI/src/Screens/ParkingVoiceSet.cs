using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>语音设置：某卡（车）在一段时间内出场播报的问候语（MyVoice），增、删。</summary>
    public class ParkingVoiceSet : ScreenForm
    {
        readonly MyVoiceBLL bll = new MyVoiceBLL();
        public readonly ComboBox cboCard;
        public readonly TextBox txtVoice;
        public readonly DateTimePicker dtStart, dtEnd;

        public ParkingVoiceSet() : base("语音设置")
        {
            var cards = bll.GetFaXingTable();
            cards.Columns.Add("Text", typeof(string), "CardNO + ' ' + CPH");
            cboCard = Cbo("卡号/车牌", cards, "Text", "CardNO", 180);
            txtVoice = Txt("语音", "", 180);
            dtStart = Date("从", DateTime.Today);
            dtEnd = Date("到", DateTime.Today.AddMonths(1));
            Btn("增加", () =>
            {
                // SelectedValue is null when no issued cards exist.
                if (cboCard.SelectedValue == null || txtVoice.Text.Trim() == "") { Tip("请选择卡号并填写语音内容！"); return; }
                // The end must be strictly later; equal times are refused.
                if (dtEnd.Value <= dtStart.Value) { Tip("结束时间须晚于开始时间！"); return; }
                bll.Add(new MyVoiceModel { CardNO = cboCard.SelectedValue.ToString(), OutVoice = txtVoice.Text.Trim(), StartTime = dtStart.Value, EndTime = dtEnd.Value });
                Log("语音设置", cboCard.Text + " " + txtVoice.Text.Trim());
                Run(Reload);
            });
            // MustRow runs before the confirmation, so nothing is asked without a selection. The
            // list reloads only when Delete reports success.
            Btn("删除", () => { int n = Convert.ToInt32(MustRow()["Number"]); if (Ask("确定删除？") && bll.Delete(n)) Run(Reload); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetList());
        }
    }
}
