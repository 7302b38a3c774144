// Stand-in of the SDK_2000 video-capture ActiveX control with no capture card attached: settings
// are kept, Connect and every capture call fail, and a capture attempt raises CaptureError.
using System.Reflection;

namespace SDK2000.StandIn
{
    public class Sdk2000StandIn : ActiveXHost.ControlStandIn
    {
        /// <summary>Error code raised with CaptureError: no capture device.</summary>
        public const int NoDevice = 1;

        public Sdk2000StandIn() : base(typeof(SDK_2000Lib._DSDK_2000)) { }

        protected override object Call(MethodInfo method, object[] args)
        {
            if (method.Name == "StartCapture") Raise("CaptureError", NoDevice);
            if (method.Name == "GetUserZone") args[0] = "";
            return null;
        }
    }
}
