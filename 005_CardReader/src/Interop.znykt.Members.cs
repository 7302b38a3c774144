namespace znykt
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>The control's properties, dispatch ids 0x68030000 to 0x68030002.</summary>
    public partial interface _znykt_
    {
        /// <summary>
        /// Read-write, unlike PropertyX and PropertyY, which can only be set.
        /// </summary>
        [DispId(0x68030002)]
        byte CommNo { get; [param: In] set; }
        /// <summary>
        /// Write-only: no getter is declared, so the value set here cannot be read back through
        /// this interface.
        /// </summary>
        [DispId(0x68030001)]
        int PropertyX { [param: In] set; }
        [DispId(0x68030000)]
        int PropertyY { [param: In] set; }
    }

    /// <summary>Coclass interface of znykt_.</summary>
    [ComImport, Guid("1C28137F-6D0C-464B-B45D-1593DB98B2F2"), CoClass(typeof(znykt_Class))]
    public interface znykt_ : _znykt_, __znykt__Event
    {
    }

    /// <summary>Source interface of the control; it declares no events.</summary>
    [ComImport, Guid("724E4AB6-ECB4-4BAF-B8D1-DDE11F2D867A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __znykt_
    {
    }

    [ComEventInterface(typeof(__znykt_), typeof(__znykt__EventProvider)), ComVisible(false)]
    public interface __znykt__Event
    {
    }

    public partial class znykt_Class
    {
        /// <summary>
        /// Each DispId here must equal the one on _znykt_, because calls are dispatched by id; the
        /// extern members have no managed body.
        /// </summary>
        [DispId(0x68030002)]
        public virtual extern byte CommNo { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x68030001)]
        public virtual extern int PropertyX { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x68030000)]
        public virtual extern int PropertyY { [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
