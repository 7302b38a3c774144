/*
 * Event arguments holding a one-byte report ID and its data buffer.
 */
using System;

namespace SYBEVAN
{
    public class report : System.EventArgs
    {
        public readonly byte reportID;
        public readonly byte[] reportBuff;

        public report(byte id, byte[] arrayBuff)
        {
            reportID = id;
            // Keeps the caller's array itself, not a copy.
            reportBuff = arrayBuff;
        }
    }
}
