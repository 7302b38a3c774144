using System.Windows.Forms;

namespace UI.Parking
{
    /// <summary>Charge details shown to the driver on the second screen (operator, plate, in and out time).</summary>
    public class frmDCW_ChargeInfo : Form
    {
        public string sUserNO, sInTime, sOutTime, sCPH;
        protected override void OnShown(System.EventArgs e)
        {
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = $"{sCPH}\r\n{sInTime} - {sOutTime}\r\n{sUserNO}" });
            base.OnShown(e);
        }
    }
}
