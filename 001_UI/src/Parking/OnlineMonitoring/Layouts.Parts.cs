using System.Drawing;
using System.Windows.Forms;

namespace UI.Parking
{
    public partial class ParkingOnlineMonitoringByStandard
    {
        /// <summary>检修勾选框（四个通道）。</summary>
        CheckBox ChkOverhaul0 => ckbOverhaul0;
        CheckBox ChkOverhaul1 => ckbOverhaul1;
        CheckBox ChkOverhaul2 => ckbOverhaul2;
        CheckBox ChkOverhaul3 => ckbOverhaul3;

        /// <summary>深色皮肤：所有按钮（含容器里的）改为深底白字。</summary>
        private void SetButtonColor(Control.ControlCollection controls)
        {
            // Recurses into every child's Controls, so buttons inside panels and group boxes at
            // any depth are recolored too.
            foreach (Control c in controls)
            {
                if (c is Button b) { b.BackColor = Color.FromArgb(45, 45, 48); b.ForeColor = Color.White; }
                SetButtonColor(c.Controls);
            }
        }
    }
}
