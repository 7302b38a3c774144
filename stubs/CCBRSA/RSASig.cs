// Stand-in for the China Construction Bank signature libraries (CCBRSA, CCBSign) for this
// project. No bank key is held here, so a signature of the bank is never taken as genuine
// (the deduction counts as not made).
namespace CCBRSA
{
    public class RSASig
    {
        public void setPublicKey(string key) { }

        public bool verifySigature(string sign, string src) => false;
    }
}

namespace CCBSign
{
    public class RSASig : CCBRSA.RSASig { }
}
