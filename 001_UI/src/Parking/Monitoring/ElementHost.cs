// Stand-in of WindowsFormsIntegration's ElementHost (WPF hosting), which Mono lacks: a plain panel.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Panel
    {
        object child;
        public object Child
        {
            get => child;
            set { child = value; if (value is Control c) { c.Dock = DockStyle.Fill; Controls.Add(c); } }
        }
    }
}
