namespace Axznykt
{
    using ActiveXHost;

    // Off Windows the AxHost creates no ActiveX control (Mono's AxHost.CreateHandle throws), so the
    // card-reader stand-in of stubs/znykt is hosted in its place when the control is created.
    public partial class Axznykt_
    {
        protected override void CreateHandle()
        {
            if (ControlStandIn.OnWindows) { base.CreateHandle(); return; }
            if (this.ocx != null) return;
            ControlStandIn control = new znykt.StandIn.CardReaderStandIn();
            control.Host(this);
            this.AttachInterfaces();
            // CreateSink without the ConnectionPointCookie, which Mono cannot build.
            this.eventMulticaster = new Axznykt_EventMulticaster(this);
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
