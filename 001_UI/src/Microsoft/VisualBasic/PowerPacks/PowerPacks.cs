using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>Stand-in of the Visual Basic Power Packs shape container (the line and rectangle shapes on a form): a plain control.</summary>
    public class ShapeContainer : UserControl { }
}
