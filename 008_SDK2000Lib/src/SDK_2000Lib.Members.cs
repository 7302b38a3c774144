namespace SDK_2000Lib {
    using System.Runtime.InteropServices;

    /// <summary>Coclass interface of SDK_2000: the control's dispatch interface with its events.</summary>
    [ComImport, Guid("A554A530-4EF2-4165-9EE4-B0452016D698"), CoClass(typeof(SDK_2000Class))]
    public interface SDK_2000 : _DSDK_2000, _DSDK_2000Events_Event {
    }

    /// <summary>Managed event view of _DSDK_2000Events, served by _DSDK_2000Events_EventProvider.</summary>
    [ComEventInterface(typeof(_DSDK_2000Events), typeof(_DSDK_2000Events_EventProvider)), ComVisible(false)]
    public interface _DSDK_2000Events_Event {
        /// <summary>
        /// The only event the control raises through this source interface.
        /// </summary>
        event _DSDK_2000Events_CaptureErrorEventHandler CaptureError;
    }

    /// <summary>The control's properties, dispatch ids 1 to 17.</summary>
    public partial interface _DSDK_2000 {
        /// <summary>
        /// These ids must match the control's own dispatch ids; a mismatch calls a different
        /// property or fails at run time.
        /// </summary>
        [DispId(1)] bool CaptureAudio { get; set; }
        [DispId(2)] double FrameRate { get; set; }
        [DispId(3)] bool ShowLogo { get; set; }
        [DispId(4)] int xLogo { get; set; }
        [DispId(5)] int yLogo { get; set; }
        [DispId(6)] bool ShowDate { get; set; }
        [DispId(7)] int xDate { get; set; }
        [DispId(8)] int yDate { get; set; }
        [DispId(9)] bool ShowTime { get; set; }
        [DispId(10)] int xTime { get; set; }
        [DispId(11)] int yTime { get; set; }
        [DispId(12)] int VideoStandard { get; set; }
        [DispId(13)] int Brightness { get; set; }
        [DispId(14)] int Contrast { get; set; }
        [DispId(15)] int Hue { get; set; }
        [DispId(16)] int VideoSource { get; set; }
        [DispId(17)] int Saturation { get; set; }
    }

    public partial class SDK_2000Class {
        /// <summary>
        /// Each member must carry the same DispId as its counterpart on _DSDK_2000.
        /// </summary>
        [DispId(1)] public virtual extern bool CaptureAudio { get; set; }
        [DispId(2)] public virtual extern double FrameRate { get; set; }
        [DispId(3)] public virtual extern bool ShowLogo { get; set; }
        [DispId(4)] public virtual extern int xLogo { get; set; }
        [DispId(5)] public virtual extern int yLogo { get; set; }
        [DispId(6)] public virtual extern bool ShowDate { get; set; }
        [DispId(7)] public virtual extern int xDate { get; set; }
        [DispId(8)] public virtual extern int yDate { get; set; }
        [DispId(9)] public virtual extern bool ShowTime { get; set; }
        [DispId(10)] public virtual extern int xTime { get; set; }
        [DispId(11)] public virtual extern int yTime { get; set; }
        [DispId(12)] public virtual extern int VideoStandard { get; set; }
        [DispId(13)] public virtual extern int Brightness { get; set; }
        [DispId(14)] public virtual extern int Contrast { get; set; }
        [DispId(15)] public virtual extern int Hue { get; set; }
        [DispId(16)] public virtual extern int VideoSource { get; set; }
        [DispId(17)] public virtual extern int Saturation { get; set; }
        public virtual extern event _DSDK_2000Events_CaptureErrorEventHandler CaptureError;
    }

    internal sealed partial class _DSDK_2000Events_EventProvider {
        /// <summary>
        /// Explicit implementation so subscribing through _DSDK_2000Events_Event reaches
        /// add_CaptureError and remove_CaptureError.
        /// </summary>
        event _DSDK_2000Events_CaptureErrorEventHandler _DSDK_2000Events_Event.CaptureError {
            add { this.add_CaptureError(value); }
            remove { this.remove_CaptureError(value); }
        }

        /// <summary>Unadvises every sink still attached and releases the connection point (called by Dispose).</summary>
#pragma warning disable 0465
        private void Finalize() {
            // Held for the whole teardown so it does not interleave with other code taking the
            // same lock.
            lock (this) {
                // Null means never connected or already released, so repeated calls do nothing.
                if (this.m_ConnectionPoint == null) return;
                // Every sink is unadvised by its own cookie while the connection point is still
                // held.
                foreach (_DSDK_2000Events_SinkHelper helper in this.m_aEventSinkHelpers)
                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                // Clearing both fields makes a later call return at the null check.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
#pragma warning restore 0465
    }
}
