#pragma warning disable 1591

namespace SDK_2000Lib {
    
    
    /// <summary>
    ///COM source interface SDK_2000Lib._DSDK_2000Events   The type library importer applies the
    ///System.Runtime.InteropServices.TypeLibTypeFlags.FHidden attribute to this interface
    ///in metadata, which prevents it from being visible from managed code.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DSDK_2000Events_SinkHelper : SDK_2000Lib._DSDK_2000Events {
        
        /// <summary>
        /// Handler that this sink forwards to; the provider sets it only after Advise has returned.
        /// </summary>
        public _DSDK_2000Events_CaptureErrorEventHandler m_CaptureErrorDelegate;
        
        /// <summary>
        /// Cookie from Advise; remove_CaptureError passes it to Unadvise to detach this sink.
        /// </summary>
        public int m_dwCookie;
        
        public void CaptureError(int a) {
            // An event arriving before the provider stores the delegate finds it null and is
            // dropped.
            if ((this.m_CaptureErrorDelegate != null)) {
                this.m_CaptureErrorDelegate(a);
            }
        }
        
        internal _DSDK_2000Events_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_CaptureErrorDelegate = null;
        }
    }
}
