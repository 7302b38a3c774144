// Stand-in of LCTalkDll (the LC intercom talk library): no talk server, listening and talking fail.
using System;

namespace LCTalkDll
{
    public struct _TalkParam2 { public int nHandle; }
    public struct _DialInfo { public uint PeerIp; public int TalkID; }
    public static unsafe class LCTalkThrDll
    {
        // No talk server, so no talk memory: the caller only hands the pointer back to Lc_Talk_Stop.
        public static _TalkParam2* Lc_Talk_GetMem() => null;
        public static int Lc_Talk_Stop(_TalkParam2* p) => -1;
        public static int Lc_Listen_Start(uint hWnd) => -1;
        public static int Lc_Listen_Stop() => -1;
        public static int Lc_Listen_GetLastError() => 1;
    }
}
