/*
 * Event plumbing for COM connection points: the provider treats a COM object as a connection-point
 * container, looks up one point by a fixed interface ID, and tracks sink helpers by their cookies.
 * Dispose does nothing until Init has set m_ConnectionPoint.
 */
namespace znykt {

    using System;
    using System.Runtime.InteropServices;
    using System.Collections;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __znykt__SinkHelper : __znykt_
    {
        /// <summary>
        /// Cookie that Dispose passes to Unadvise to detach this sink.
        /// </summary>
        public int m_dwCookie;
        internal __znykt__SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    sealed class __znykt__EventProvider : __znykt__Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers whose cookies Dispose unadvises.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid guid = new Guid(new byte[] { 182, 74, 78, 114, 180, 236, 175, 75, 184, 209, 221, 225, 31, 45, 134, 122 });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new ArrayList();
        }
        public __znykt__EventProvider(Object pUnk)
        {
            // The cast throws InvalidCastException if pUnk is not a connection-point container.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pUnk;
        }
        public void Dispose()
        {
            // Null before Init and after a first Dispose, so a repeated Dispose skips this block.
            if (m_ConnectionPoint != null)
            {
                foreach (__znykt__SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // Cleared after the loop, because an ArrayList cannot change during foreach.
                m_aEventSinkHelpers.Clear();
                // Releases the runtime callable wrapper's reference to the connection point.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
            }
            GC.SuppressFinalize(this);
        }
    }

}
