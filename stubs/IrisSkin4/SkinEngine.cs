// Stand-in for IrisSkin4 (Sunisoft.IrisSkin skin engine) for this project: it keeps the
// settings it is given and applies no skin, so forms keep their plain WinForms look.
using System.ComponentModel;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine() { }
        public SkinEngine(Form form) { }

        public bool SkinAllForm { get; set; }
        public bool SkinDialogs { get; set; }
        public string SkinFile { get; set; }
        public string Version => "4.0";
    }
}

namespace IrisSkin4
{
    public class SkinEngine : Sunisoft.IrisSkin.SkinEngine
    {
        public SkinEngine() { }
        public SkinEngine(Form form) : base(form) { }
    }
}
