/*
 * Declares the .NET interop types for a COM disk quota control and connects its user-name-changed
 * event to .NET delegates. Calls on the control, its coclass interface and its user objects go to
 * the COM object by DispId. For events, add_OnUserNameChanged on the provider finds a connection
 * point on the COM object and advises one sink helper per handler. When the COM source fires
 * OnUserNameChanged on a sink, the sink calls the one delegate it holds. Add and remove lock the
 * provider, and the provider releases the connection point when its last sink is removed.
 */
namespace DiskQuotaTypeLibrary {
    /// <summary>
    /// Sink passed to the COM connection point by add_OnUserNameChanged. Each instance carries
    /// exactly one handler and the cookie it was advised under. ClassInterfaceType.None means no
    /// class interface is generated, so COM reaches the sink only through its event interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class DIDiskQuotaControlEvents_SinkHelper : DIDiskQuotaControlEvents {
        
        /// <summary>
        /// The provider sets this only after Advise returns. remove_OnUserNameChanged finds sinks
        /// by comparing this field with Equals.
        /// </summary>
        public DIDiskQuotaControlEvents_OnUserNameChangedEventHandler m_OnUserNameChangedDelegate;
        
        /// <summary>
        /// Holds the cookie returned by Advise, which is the only value Unadvise accepts for this
        /// sink, so it must stay paired with this instance. It is 0 until the provider fills it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The COM event source calls this through the event interface. Advise runs before the
        /// delegate is stored, so an event that arrives in that window sees null and is dropped
        /// instead of throwing.
        /// </summary>
        public void OnUserNameChanged(DIDiskQuotaUser pUser) {
            if ((m_OnUserNameChangedDelegate != null)) {
                m_OnUserNameChangedDelegate(pUser);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates sinks, always
        /// with the cookie at 0 and no delegate.
        /// </summary>
        internal DIDiskQuotaControlEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnUserNameChangedDelegate = null;
        }
    }
    
    internal sealed partial class DIDiskQuotaControlEvents_EventProvider : DIDiskQuotaControlEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Holds the COM object given to the constructor, viewed as a connection point container.
        /// Init queries it on the first add after construction and again on the first add after the
        /// last remove.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink per added handler, in the order they were added. Remove scans from the
        /// front, so when the same handler was added twice, the earliest sink is removed first.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected. Add uses that as its cue to call Init, and remove resets it to
        /// null after releasing the last sink.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Builds a Guid from the 16 bytes below, asks the container for the matching connection
        /// point, and then starts a new sink list. Replacing the list is harmless because this runs
        /// only when m_ConnectionPoint is null, which happens before the first add and after the
        /// last remove, and the list is null at both times.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            byte[] tmpBytes = new byte[16];
            tmpBytes[0] = ((byte)129);
            tmpBytes[1] = ((byte)181);
            tmpBytes[2] = ((byte)136);
            tmpBytes[3] = ((byte)121);
            tmpBytes[4] = ((byte)137);
            tmpBytes[5] = ((byte)236);
            tmpBytes[6] = ((byte)207);
            tmpBytes[7] = ((byte)17);
            tmpBytes[8] = ((byte)156);
            tmpBytes[9] = ((byte)0);
            tmpBytes[10] = ((byte)0);
            tmpBytes[11] = ((byte)170);
            tmpBytes[12] = ((byte)0);
            tmpBytes[13] = ((byte)161);
            tmpBytes[14] = ((byte)79);
            tmpBytes[15] = ((byte)86);
            // The Guid(byte[]) constructor needs exactly 16 bytes. It reads the first four as a
            // little-endian int, the next two pairs as little-endian shorts, and the last eight in
            // order.
            System.Guid tmpGuid = new System.Guid(tmpBytes);
            // The result goes through a local and is stored only after the call returns. If the
            // lookup throws, m_ConnectionPoint stays null, the exception leaves add through its
            // finally, and the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_OnUserNameChanged(DIDiskQuotaControlEvents_OnUserNameChangedEventHandler handler) {
            // Locking the provider makes the lazy Init and each change to the list and the
            // connection point happen as one step with respect to other add and remove calls.
            System.Threading.Monitor.Enter(this);
            try {
                // Runs on the first add after construction and on the first add after the last
                // handler was removed, which reconnects.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // Creates a new sink on every call, even for a handler that was already added.
                // Adding the same delegate twice advises twice, so it is then invoked twice for
                // each event.
                DIDiskQuotaControlEvents_SinkHelper tmpSinkHelper = new DIDiskQuotaControlEvents_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the sink is never listed, so remove cannot find it and no
                // cookie is left dangling.
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnUserNameChangedDelegate = handler;
                // Remove can find only the sinks in this list, so the cookie and delegate are
                // stored first; Unadvise needs that cookie later.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the first sink whose delegate Equals the handler, takes it off the list, and
        /// unadvises it with its cookie. A null handler, or one that was never added, matches
        /// nothing, and the call returns without any effect.
        /// </summary>
        public void remove_OnUserNameChanged(DIDiskQuotaControlEvents_OnUserNameChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Null before the first add and after the last remove: nothing to detach.
                if ((m_aEventSinkHelpers == null)) {
                    return;
                }
                // The count is read once. The loop returns right after a removal, so the list
                // never shrinks underneath the index.
                int intCounter = m_aEventSinkHelpers.Count;
                for (int intLoop = 0; (intLoop < intCounter); intLoop = (intLoop + 1)) {
                    DIDiskQuotaControlEvents_SinkHelper tmpSinkHelper = ((DIDiskQuotaControlEvents_SinkHelper)(m_aEventSinkHelpers[intLoop]));
                    if (((tmpSinkHelper.m_OnUserNameChangedDelegate != null) 
                                && tmpSinkHelper.m_OnUserNameChangedDelegate.Equals(handler))) {
                        // The sink leaves the list before Unadvise runs, so if Unadvise throws,
                        // the sink is already gone and a later remove cannot retry it.
                        m_aEventSinkHelpers.RemoveAt(intLoop);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // intCounter is the count before the removal, so 1 means the list is now
                        // empty. For example, with two sinks, the first removal keeps the
                        // connection point and the second one releases it.
                        if ((intCounter == 1)) {
                            // Releasing and nulling the connection point together with the list
                            // puts the provider back in its starting state, so the next add runs
                            // Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        return;
                    }
                }
                return;
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement the container
        /// interface. No connection is made here; that waits for the first add.
        /// </summary>
        public DIDiskQuotaControlEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Account status codes passed to and from the COM library as integers. The numbers must stay
    /// as they are, because COM only ever sees the values.
    /// </summary>
    public enum AccountStatusConstants {
        dqAcctResolved = 0,
        dqAcctUnavailable = 1,
        dqAcctDeleted = 2,
        dqAcctInvalid = 3,
        dqAcctUnknown = 4,
        dqAcctUnresolved = 5,
    }
    
    /// <summary>
    /// Dual dispatch interface of the quota control. The Guid and every DispId identify members to
    /// COM, so they must stay equal to those on the matching members of DiskQuotaControlClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.GuidAttribute("7988B575-EC89-11CF-9C00-00AA00A14F56")]
    public interface DIDiskQuotaControl : System.Collections.IEnumerable {
        
        /// <summary>
        /// Reads and writes the resolution mode as a UserNameResolutionConstants value. Each
        /// accessor is InternalCall, so it goes straight to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        UserNameResolutionConstants UserNameResolution {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The path crosses as a BSTR. bReadWrite uses the default COM marshaling for bool, which
        /// is VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        void Initialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path, [System.Runtime.InteropServices.InAttribute()] bool bReadWrite);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        void ShutdownNameResolution();
        
        /// <summary>
        /// Returns the new user as a COM interface pointer, which the runtime wraps so it can be
        /// used as a DIDiskQuotaUser.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DIDiskQuotaUser AddUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LogonName);
        
        /// <summary>
        /// Takes a DIDiskQuotaUser that came from this control, such as one returned by AddUser or
        /// FindUser, and passes it back as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        void DeleteUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DIDiskQuotaUser FindUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LogonName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        void InvalidateSidNameCache();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        void GiveUserNameResolutionPriority([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string TranslateLogonNameToSID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LogonName);
        
        /// <summary>
        /// The custom marshaler wraps the COM enumerator returned under this DispId as a .NET
        /// IEnumerator, so foreach works over the control. The new keyword redeclares the method of
        /// IEnumerable so that it can carry these COM attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a", MarshalCookie="")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// InterfaceIsIDispatch makes this a dispatch-only interface, so the event source calls by
    /// DispId and the 1 below must not change.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("7988B581-EC89-11CF-9C00-00AA00A14F56")]
    public interface DIDiskQuotaControlEvents {
        
        /// <summary>
        /// DiskQuotaControlEvents_SinkHelper implements this method, and it is what the COM source
        /// calls when it raises the event.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnUserNameChanged([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
    }
    
    /// <summary>
    /// ComVisible(false) keeps this delegate type out of what COM sees. Remove matches handlers
    /// with delegate Equals, so a new delegate built from the same method and target still removes
    /// the stored one.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void DIDiskQuotaControlEvents_OnUserNameChangedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
    
    /// <summary>
    /// Dual interface for one user's quota figures, given as doubles and as text. Its DispIds must
    /// stay equal to those on the user members of DiskQuotaControlClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7988B57A-EC89-11CF-9C00-00AA00A14F56")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface DIDiskQuotaUser{
        /// <summary>
        /// Has both a getter and a setter. Each accessor is an InternalCall that reads or writes
        /// the value on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        double QuotaThreshold {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        double QuotaLimit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        string QuotaLimitText {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// QuotaUsed and both Text properties have only getters, so assigning to them through this
        /// interface does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        double QuotaUsed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        string QuotaUsedText {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing; the call goes directly to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        void Invalidate();
    }
    
    /// <summary>
    /// Creatable runtime class for the control. ComSourceInterfaces names DIDiskQuotaControlEvents
    /// as the event source; the string is a list ended by a double null. Every member is extern
    /// InternalCall, so each call goes to the COM object rather than to managed code.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7988B571-EC89-11CF-9C00-00AA00A14F56")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("DiskQuotaTypeLibrary.DIDiskQuotaControlEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DiskQuotaControlClass : DIDiskQuotaControl, DiskQuotaControl, DIDiskQuotaControlEvents_Event, IDiskQuotaControlEvents, DIDiskQuotaUser, System.Collections.IEnumerable {
        /// <summary>
        /// The DispId on each accessor repeats the one on DIDiskQuotaControl. Keep both in step
        /// when editing either.
        /// </summary>
        public virtual extern UserNameResolutionConstants UserNameResolution {
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path, [System.Runtime.InteropServices.InAttribute()] bool bReadWrite);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShutdownNameResolution();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DIDiskQuotaUser AddUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LogonName);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DIDiskQuotaUser FindUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LogonName);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InvalidateSidNameCache();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GiveUserNameResolutionPriority([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string TranslateLogonNameToSID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LogonName);
        
        /// <summary>
        /// Carries the same DispId and custom marshaler as the interface declaration, so an
        /// enumerator from the class behaves like one from the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a", MarshalCookie="")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Has no DispId attribute, unlike the interface declarations of OnUserNameChanged. Takes
        /// the user as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnUserNameChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Invalidate();
        
        /// <summary>
        /// The user properties on the class use the same DispIds as DIDiskQuotaUser. Setters exist
        /// only for QuotaThreshold and QuotaLimit.
        /// </summary>
        public virtual extern double QuotaThreshold {
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        public virtual extern double QuotaLimit {
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        public virtual extern string QuotaLimitText {
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        public virtual extern double QuotaUsed {
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern string QuotaUsedText {
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// These extern methods match DIDiskQuotaControlEvents_Event, which is the interface
        /// callers use to attach and detach handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnUserNameChanged(DIDiskQuotaControlEvents_OnUserNameChangedEventHandler handler);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnUserNameChanged(DIDiskQuotaControlEvents_OnUserNameChangedEventHandler handler);
    }
    
    /// <summary>
    /// Coclass interface: new DiskQuotaControl() creates a DiskQuotaControlClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7988B575-EC89-11CF-9C00-00AA00A14F56")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(DiskQuotaControlClass))]
    public interface DiskQuotaControl : DIDiskQuotaControl, DIDiskQuotaControlEvents_Event {
    }
    
    /// <summary>
    /// Event interface of DIDiskQuotaControlEvents. ComEventInterface makes the runtime create
    /// DIDiskQuotaControlEvents_EventProvider to carry out add and remove.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(DIDiskQuotaControlEvents), typeof(DIDiskQuotaControlEvents_EventProvider))]
    public interface DIDiskQuotaControlEvents_Event {
        
        void add_OnUserNameChanged(DIDiskQuotaControlEvents_OnUserNameChangedEventHandler handler);
        
        void remove_OnUserNameChanged(DIDiskQuotaControlEvents_OnUserNameChangedEventHandler handler);
    }
    
    /// <summary>
    /// Dual interface with the same event method under a different DispId than the 1 used by
    /// DIDiskQuotaControlEvents. ComSourceInterfaces names only DIDiskQuotaControlEvents, and the
    /// sink implements only that interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7988B579-EC89-11CF-9C00-00AA00A14F56")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IDiskQuotaControlEvents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnUserNameChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DIDiskQuotaUser pUser);
    }
    
    /// <summary>
    /// Quota state codes. The numeric values cross to COM unchanged, so reordering the members
    /// would change what the COM side receives.
    /// </summary>
    public enum QuotaStateConstants {
        
        dqStateDisable = 0,
        
        dqStateTrack = 1,
        
        dqStateEnforce = 2,
    }
    
    /// <summary>
    /// Modes for UserNameResolution. The value crosses as its number, so assigning dqResolveAsync
    /// sends 2 to the COM object.
    /// </summary>
    public enum UserNameResolutionConstants {
        
        dqResolveNone = 0,
        
        dqResolveSync = 1,
        
        dqResolveAsync = 2,
    }
}
