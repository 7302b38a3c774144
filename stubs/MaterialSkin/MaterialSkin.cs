// Stand-in for the MaterialSkin library for this project: only the members the parking
// client uses, built on plain WinForms controls.
using System.Windows.Forms;

namespace MaterialSkin.Controls
{
    public class MaterialForm : Form { }
    public class ButtonEx : Button
    {
        /// <summary>When set, the colours given in code are kept when the handle is created.</summary>
        public bool IsOnCreateControlColor { get; set; }
    }
    public class DataGridViewEx : DataGridView { }
}
