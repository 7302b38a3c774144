using System;
using System.Net;

namespace SYBEVAN
{
    /// <summary>A datagram received on a UDP port: its bytes and sender.</summary>
    public class BPackage : EventArgs
    {
        public byte[] Data;
        public IPEndPoint Ep;
        public BPackage(byte[] data, IPEndPoint ep) { Data = data; Ep = ep; }
    }
}
