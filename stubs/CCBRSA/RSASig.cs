// Stand-in for the China Construction Bank signature libraries (CCBRSA, CCBSign) for this
// project. No bank key is held here, so a signature of the bank is never taken as genuine
// (the deduction counts as not made), unless a test has accepted that signature (Accept).
using System.Collections.Generic;

namespace CCBRSA
{
    public class RSASig
    {
        private static readonly HashSet<string> accepted = new HashSet<string>();

        /// <summary>For tests only.</summary>
        public static void Accept(string sign) { lock (accepted) accepted.Add(sign); }

        public string PublicKey { get; private set; }

        public void setPublicKey(string key) => PublicKey = key;

        public bool verifySigature(string sign, string src) { lock (accepted) return sign != null && accepted.Contains(sign); }
    }
}

namespace CCBSign
{
    public class RSASig : CCBRSA.RSASig { }
}
