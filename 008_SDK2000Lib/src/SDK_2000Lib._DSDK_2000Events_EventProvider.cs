/*
 * Connects managed CaptureError handlers to the COM object's event connection point. The
 * constructor keeps the object's connection point container, and the first add calls Init, which
 * looks up the connection point and starts the helper list. Each add wraps its handler in its own
 * sink helper, registers that helper with Advise and stores the returned cookie. Remove finds the
 * first helper holding an equal handler, unregisters it with that cookie, and releases the
 * connection point when no helpers remain, so the next add starts over. Both add and remove lock
 * the provider instance.
 */
#pragma warning disable 1591

namespace SDK_2000Lib {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///COM source interface SDK_2000Lib._DSDK_2000Events   The type library importer applies the
    ///System.Runtime.InteropServices.TypeLibTypeFlags.FHidden attribute to this interface
    ///in metadata, which prevents it from being visible from managed code.
    /// </summary>
    internal sealed partial class _DSDK_2000Events_EventProvider : SDK_2000Lib._DSDK_2000Events_Event, IDisposable {
        
        /// <summary>
        /// Set once by the constructor and read only by Init to look up the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per added handler, in the order they were added. It is null until
        /// the first add and becomes null again after the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// When this is null, the next add calls Init, so resetting it is what makes the provider
        /// reconnect later.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            // These 16 bytes form the id of the event interface whose connection point is
            // requested from the container.
            System.Guid g = new System.Guid(new byte[] {120,
                    144,
                    183,
                    185,
                    24,
                    184,
                    23,
                    70,
                    156,
                    106,
                    184,
                    219,
                    236,
                    99,
                    170,
                    82});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pICP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_CaptureError(SDK_2000Lib._DSDK_2000Events_CaptureErrorEventHandler handler) {
            // Locking the instance serialises add and remove, so Init and changes to the list do
            // not interleave between threads.
            lock(this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                SDK_2000Lib._DSDK_2000Events_SinkHelper helper = new SDK_2000Lib._DSDK_2000Events_SinkHelper();
                int dwCookie = 0;
                // Each handler gets its own helper and its own Advise call, so adding the same
                // handler twice registers two sinks with two cookies.
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                // Unadvise needs this cookie to identify the sink, so it is kept on the helper.
                helper.m_dwCookie = dwCookie;
                helper.m_CaptureErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        public void remove_CaptureError(SDK_2000Lib._DSDK_2000Events_CaptureErrorEventHandler handler) {
            lock(this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i = (i + 1)) {
                    SDK_2000Lib._DSDK_2000Events_SinkHelper helper = ((SDK_2000Lib._DSDK_2000Events_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Delegate Equals compares target and method, so a separately created delegate
                    // for the same method matches. The break means only the first match is
                    // removed.
                    if (((helper.m_CaptureErrorDelegate != null) 
                                && helper.m_CaptureErrorDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // count holds the size before removal, so 1 means the list is now empty.
                        // For example, with handlers A and B, removing A keeps the connection, and
                        // then removing B releases it.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast throws if the object does not implement IConnectionPointContainer. No
        /// connection is made until the first add.
        /// </summary>
        public _DSDK_2000Events_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Calls Finalize directly, then tells the garbage collector not to call it again for this
        /// object.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
