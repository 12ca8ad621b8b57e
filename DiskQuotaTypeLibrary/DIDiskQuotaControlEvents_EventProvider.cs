namespace DiskQuotaTypeLibrary {
    internal sealed partial class DIDiskQuotaControlEvents_EventProvider {
        
        /// <summary>
        /// Run by Dispose, under the same lock as add and remove: every sink still advised is
        /// detached by its cookie and the connection point is released.
        /// </summary>
        void Finalize() {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint != null)) {
                    foreach (DIDiskQuotaControlEvents_SinkHelper tmpSinkHelper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
