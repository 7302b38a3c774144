// Stand-in for Microsoft.Reporting.WinForms (the report viewer control) for this project;
// the client names the namespace but uses none of its members.
namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : System.Windows.Forms.UserControl { }
}
