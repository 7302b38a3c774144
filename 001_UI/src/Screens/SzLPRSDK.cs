using System;
using System.Windows.Forms;
using BLL;

namespace UI.Video.ZNYKTY6
{
    /// <summary>多车牌识别人工终审：场内最新入场记录，操作员核对并改正识别出的车牌。</summary>
    public class SzLPRSDK : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtCPH;

        public SzLPRSDK() : base("多车牌识别人工终审")
        {
            txtCPH = Txt("正确车牌", "", 90);
            Btn("确认修改", Save);
            Btn("刷新", () => Reload());
            Btn("退出", Close);
            Reload = () => Bind(bll.GetInGate(""));
        }

        protected override void Picked() => txtCPH.Text = Cell("CPH");

        public void Save()
        {
            var r = MustRow();
            // Plates are stored upper-case.
            string cph = txtCPH.Text.Trim().ToUpper();
            if (cph == "") { Tip("车牌号不能为空！"); return; }
            // The selected row's InPic, CardNO and InTime identify the record. The log runs only
            // on success, recording the old plate and the new one.
            if (Result(bll.UpdateComerecord("", "", cph, r["InPic"].ToString(), r["CardNO"].ToString(), Convert.ToDateTime(r["InTime"])), "修改成功！"))
                Log("人工终审", r["CPH"] + " → " + cph);
        }
    }
}
