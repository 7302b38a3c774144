// Stand-in for DevComponents.DotNetBar (DotNetBar for Windows Forms) for this project:
// only the members the parking client uses, built on plain WinForms controls.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eTooltipColor { Default }

    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }

    public class ButtonX : Button { }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Color SingleLineColor { get; set; }
        public bool WordWrap { get; set; }
    }

    public class SuperTabControl : TabControl { }
    public class SuperTabControlPanel : TabPage { }
    public class SuperTabItem : System.ComponentModel.Component { }

    public class SuperTooltipInfo
    {
        public Size CustomSize { get; set; }
        public string HeaderText { get; set; }
        public string BodyText { get; set; }
        public string FooterText { get; set; }
        public eTooltipColor Color { get; set; }
    }

    /// <summary>Shows the info as a plain ToolTip.</summary>
    public class SuperTooltip : System.ComponentModel.Component
    {
        private readonly ToolTip tip = new ToolTip();
        private readonly System.Collections.Generic.Dictionary<Control, SuperTooltipInfo> infos = new System.Collections.Generic.Dictionary<Control, SuperTooltipInfo>();

        /// <summary>
        /// Footer, size and color are ignored, and the one tooltip title is shared, so the last
        /// header set shows for every control; DotNetBar shows each control's own.
        /// </summary>
        public void SetSuperTooltip(Control c, SuperTooltipInfo info) { infos[c] = info; tip.ToolTipTitle = info?.HeaderText; tip.SetToolTip(c, info?.BodyText); }

        public void ShowTooltip(object o)
        {
            if (o is Control c && infos.TryGetValue(c, out var i) && i != null) tip.Show(i.BodyText, c, 0, c.Height);
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewIpAddressInputColumn : DataGridViewTextBoxColumn { }
    public class DataGridViewTextBoxDropDownColumn : DataGridViewTextBoxColumn { }
}

namespace DevComponents.Editors
{
    public class IpAddressInput : TextBox
    {
        public string Value { get => Text; set => Text = value; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker { }
}

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007Renderer : ToolStripProfessionalRenderer { }
}

namespace DevComponents.DotNetBar.Metro
{
    public class MetroForm : Form { }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SuperGridControl : DataGridView { }
}

namespace DevComponents.AdvTree
{
    public class AdvTree : TreeView { }
}
