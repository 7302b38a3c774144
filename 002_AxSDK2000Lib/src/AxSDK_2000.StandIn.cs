namespace AxSDK_2000Lib
{
    using ActiveXHost;

    // Off Windows the AxHost creates no ActiveX control (Mono's AxHost.CreateHandle throws), so the
    // capture-card stand-in of stubs/SDK2000 is hosted in its place when the control is created.
    public partial class AxSDK_2000
    {
        protected override void CreateHandle()
        {
            if (ControlStandIn.OnWindows) { base.CreateHandle(); return; }
            if (this.ocx != null) return;
            ControlStandIn control = new SDK2000.StandIn.Sdk2000StandIn();
            control.Host(this);
            this.AttachInterfaces();
            // CreateSink without the ConnectionPointCookie, which Mono cannot build.
            this.eventMulticaster = new AxSDK_2000EventMulticaster(this);
            control.Advise(this.eventMulticaster);
        }

        protected override void Dispose(bool disposing)
        {
            // Mono's AxHost.Dispose would hand the stand-in to Marshal.ReleaseComObject.
            if (disposing && !ControlStandIn.OnWindows) ControlStandIn.Unhost(this);
            base.Dispose(disposing);
        }
    }
}
