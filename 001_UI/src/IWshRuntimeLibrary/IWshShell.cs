/*
 * Declares, by GUID, a COM shell interface with one dispatch member, ID 1002, which takes a link
 * path as a BSTR and returns the shortcut as an IDispatch object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
	[TypeIdentifier]
	[Guid("F935DC21-1CF0-11D0-ADB9-00C04FD58A0B")]
	[ComImport]
	public interface IWshShell
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(1002)]
		object CreateShortcut([In][MarshalAs(UnmanagedType.BStr)] string PathLink);
	}
}
