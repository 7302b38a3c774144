using System;
using System.Windows.Forms;
using BLL;

namespace UI.Parking
{
    /// <summary>控制器恢复：给某机号登记恢复指令（MyParkingRecover），由在线监控下发，并查看该机号的指令记录。</summary>
    public class ParkingRecover : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly NumericUpDown numJiHao;
        public readonly ComboBox cboInstruct;

        public ParkingRecover() : base("控制器恢复")
        {
            numJiHao = Num("机号", 1, 255);
            // The instruction list follows the chosen controller number.
            numJiHao.ValueChanged += (s, e) => Run(Reload);
            cboInstruct = Cbo("指令", "恢复出厂设置", "清除卡号", "清除记录", "校准时间");
            Btn("登记", () =>
            {
                if (!Ask("确定对机号 " + numJiHao.Value + " 执行【" + cboInstruct.Text + "】？")) return;
                // The instruction is stored as its displayed text. It is only registered here; the
                // online monitor sends it.
                bll.AddRecover((int)numJiHao.Value, cboInstruct.Text, "0");
                Log("控制器恢复", numJiHao.Value + " " + cboInstruct.Text);
                Run(Reload);
            });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetRecover((int)numJiHao.Value));
        }
    }
}
