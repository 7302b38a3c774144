// Stand-in for the licence dongle's COM class (cpi.tcc2). No dongle is present: every call refuses
// (no key found, nothing read, no licence text), so the client starts as an unlicensed copy.
namespace cpi
{
    public class tcc2 : _tcc2
    {
        public object InitData() { return null; }
        public bool Txt2Str(short iXx, ref short iVersionInitX, ref short iVersionX, bool bTypeEn, short iTypeX, short iTypeY) { return false; }
        public bool MinAutoStr(short iX, short iT, ref short iY, ref string strT) { return false; }
        public int CommStr(short iTpX) { return 0; }
        public string strSetupDH(ref string strWord, ref short i0, ref short i1, ref short i2, ref short i3, ref short i4) { return ""; }
        public string OpenSfirm(ref short iType, ref string Pwd, ref short Index, ref short iR, ref string strDC) { return "no key"; }
        public string ReadSfirm(ref short iType, ref string Pwd, ref string str0, ref string Str1, ref string Str2, ref string str3, ref string str4, ref string str5, ref string str6, ref string str7, ref string str8) { return "no key"; }
    }
}
