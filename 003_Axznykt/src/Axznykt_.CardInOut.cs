/*
 * Wraps calls on the hosted ActiveX object held in `ocx`, and every method returns the string the
 * control produces. The operations come in overload pairs. The overload without `tryCount` fixes
 * the try count at 5. It packs its arguments into an object array, looks up the same-named method
 * on `znykt._znykt_` by reflection, invokes it on `ocx`, and copies by-reference results from the
 * array back into the caller's ref parameters. The overload with `tryCount` calls `ocx` directly,
 * forwarding ref parameters by reference. Each method first refuses to run while `ocx` is null,
 * and the shared `ocx` reference is the only state involved.
 */
namespace Axznykt
{


	public partial class Axznykt_ : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Reflection overload taking `machNo` and `dataStr`, with the try count fixed at 5. For
		/// example, calling with `machNo` 3 makes the invoke see (3, `dataStr`, 5). Afterwards
		/// `machNo` and `dataStr` hold whatever the control left in the argument array, but any
		/// change the control makes to the try count is not passed back to the caller.
		/// </summary>
		public virtual string DispDateTime2002SE_(ref short machNo, ref string dataStr)
		{
			// When `ocx` is null nothing is invoked; AxHost's `InvalidActiveXStateException` is
			// thrown with this method's name and `MethodInvoke` as the kind of access.
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DispDateTime2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Each element is boxed as its parameter type (short, string and byte) so the
			// reflection binder can match it to the control method's parameters. The literal 5 is
			// cast to byte to fit the byte try-count parameter.
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			// `GetMethod` with only a name finds the public method of that name on the interop
			// type. It throws `AmbiguousMatchException` if more than one overload carries that
			// name. The lookup is repeated on every call.
			System.Reflection.MethodInfo _m = _t.GetMethod("DispDateTime2002SE_");
			// `MethodInfo.Invoke` writes by-reference outputs back into `_p`, and an exception
			// raised inside the control reaches the caller wrapped in `TargetInvocationException`.
			// The result is cast to string, so a null result passes through as null.
			string _ret = (string)_m.Invoke(ocx , _p);
			// Reading `_p` after `Invoke` is what carries the control's changes to the caller; the
			// locals still hold the original values. Index 0 is `machNo` and index 1 is `dataStr`,
			// matching the order the array was built in.
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct overload: all three parameters go to the control by reference, so the caller sees
		/// any change made to `machNo`, `dataStr` and `tryCount`. No reflection is involved, so
		/// exceptions are not wrapped in `TargetInvocationException`.
		/// </summary>
		public virtual string DispDateTime2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DispDateTime2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.DispDateTime2002SE_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same reflection path with only `machNo` and the fixed try count 5. The array therefore
		/// has two elements, and only index 0 is copied back.
		/// </summary>
		public virtual string LskIn_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// The array order must follow the control method's parameter order: `machNo` first,
			// try count last.
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("LskIn_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		/// <summary>
		/// For callers that choose their own try count and want to read its value after the call.
		/// </summary>
		public virtual string LskIn_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.LskIn_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same shape as `LskIn_` but targets the control's `LskIn2002SE_`. The name string given
		/// to `GetMethod` and the one given to the exception must both change if the target is
		/// renamed.
		/// </summary>
		public virtual string LskIn2002SE_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// Two elements: `machNo` at index 0 and the try count 5 at index 1. Only index 0 is
			// read back after the invoke.
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("LskIn2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		/// <summary>
		/// `machNo` and `tryCount` both pass by reference to the control, so both can change on
		/// return.
		/// </summary>
		public virtual string LskIn2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.LskIn2002SE_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Third variant of the `machNo`-only pattern. As with the other two, the try count the
		/// control may have changed in `_p[1]` is discarded.
		/// </summary>
		public virtual string LskIn2010znykt_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("LskIn2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		/// <summary>
		/// Direct counterpart of the overload above, with the caller's own `tryCount`.
		/// </summary>
		public virtual string LskIn2010znykt_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.LskIn2010znykt_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`/`dataStr` pattern: a three-element array (`machNo`, `dataStr`, 5) with indices
		/// 0 and 1 copied back. For example, if the control rewrites `dataStr` "A" to "B", the
		/// caller receives "B".
		/// </summary>
		public virtual string LskOut_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("LskOut_");
			// The cast assumes the control returns a string or null; the control's own errors
			// surface as the inner exception of the reflection wrapper.
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Both ref strings and the try count go straight to the control, so no copying back is
		/// needed.
		/// </summary>
		public virtual string LskOut_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.LskOut_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same array layout and copy-back as `LskOut_`; only the target method name differs.
		/// </summary>
		public virtual string LskOut2002SE_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("LskOut2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct call forwarding `machNo`, `dataStr` and `tryCount` by reference.
		/// </summary>
		public virtual string LskOut2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.LskOut2002SE_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same array layout and copy-back as `LskOut_`, aimed at `LskOut2010znykt_`.
		/// </summary>
		public virtual string LskOut2010znykt_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("LskOut2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct call; the try count the control leaves in `tryCount` is visible to the caller.
		/// </summary>
		public virtual string LskOut2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.LskOut2010znykt_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`/`dataStr` pattern with try count 5; `machNo` and `dataStr` are copied back from
		/// indices 0 and 1.
		/// </summary>
		public virtual string YkIn_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("YkIn_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct overload with all three arguments by reference.
		/// </summary>
		public virtual string YkIn_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.YkIn_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Unlike `YkIn_`, `machNo` and `dataStr` are taken by value, and `zhiling` sits third,
		/// before the try count. The array is (`machNo`, `dataStr`, `zhiling`, 5), nothing is
		/// copied back, and the returned string is the only output.
		/// </summary>
		public virtual string YkIn2002SE_(short machNo, string dataStr, short zhiling)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// `zhiling` is boxed as short, matching the control parameter it is forwarded to.
			object[] _p =new object[]{machNo , dataStr , zhiling , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("YkIn2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			// Only the return value is read; whatever the control wrote into the try-count slot
			// `_p[3]` is dropped.
			return _ret;
		}
		/// <summary>
		/// `tryCount` is the only by-reference argument here; `machNo`, `dataStr` and `zhiling` are
		/// passed as values.
		/// </summary>
		public virtual string YkIn2002SE_(short machNo, string dataStr, short zhiling, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.YkIn2002SE_(machNo , dataStr , zhiling , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same four-element by-value layout as `YkIn2002SE_`, targeting `YkIn2010znykt_`.
		/// </summary>
		public virtual string YkIn2010znykt_(short machNo, string dataStr, short zhiling)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , zhiling , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("YkIn2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			return _ret;
		}
		/// <summary>
		/// Direct call in which only `tryCount` can be changed by the control.
		/// </summary>
		public virtual string YkIn2010znykt_(short machNo, string dataStr, short zhiling, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.YkIn2010znykt_(machNo , dataStr , zhiling , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`/`dataStr` pattern; indices 0 and 1 are copied back after the invoke.
		/// </summary>
		public virtual string YkOut_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("YkOut_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct overload with `machNo`, `dataStr` and `tryCount` by reference.
		/// </summary>
		public virtual string YkOut_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.YkOut_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Mixes the two patterns: `machNo` and `dataStr` are by reference and copied back from
		/// indices 0 and 1. `zhiling` at index 2 is input only and is not read back.
		/// </summary>
		public virtual string YkOut2002SE_(ref short machNo, ref string dataStr, short zhiling)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , zhiling , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("YkOut2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			// Indices 0 and 1 are read back; index 2 (`zhiling`) and index 3 (the try count) are
			// left unread.
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// `zhiling` is passed by value between the by-reference arguments, so it must stay third
		/// in the call.
		/// </summary>
		public virtual string YkOut2002SE_(ref short machNo, ref string dataStr, short zhiling, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.YkOut2002SE_(ref machNo , ref dataStr , zhiling , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same layout as `YkOut2002SE_`: by-reference `machNo` and `dataStr`, input-only
		/// `zhiling`, and try count 5.
		/// </summary>
		public virtual string YkOut2010znykt_(ref short machNo, ref string dataStr, short zhiling)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , zhiling , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("YkOut2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct counterpart: `machNo`, `dataStr` and `tryCount` are by reference, and `zhiling`
		/// is a value.
		/// </summary>
		public virtual string YkOut2010znykt_(ref short machNo, ref string dataStr, short zhiling, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("YkOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.YkOut2010znykt_(ref machNo , ref dataStr , zhiling , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`/`dataStr` pattern with try count 5 and copy-back of indices 0 and 1.
		/// </summary>
		public virtual string CzkIn_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkIn_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct overload with all three arguments by reference.
		/// </summary>
		public virtual string CzkIn_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkIn_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `myfistrd` is a byte placed third, followed by the fixed try count 5. All inputs are by
		/// value, so the method returns only the control's string.
		/// </summary>
		public virtual string CzkIn2002SE_(short machNo, string dataStr, byte myfistrd)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			// `myfistrd` and the try count are both bytes, so the binder tells them apart only by
			// position. Swapping them would still bind but would pass the wrong values.
			object[] _p =new object[]{machNo , dataStr , myfistrd , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkIn2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			return _ret;
		}
		/// <summary>
		/// Only `tryCount` goes by reference; `myfistrd` is a plain input.
		/// </summary>
		public virtual string CzkIn2002SE_(short machNo, string dataStr, byte myfistrd, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkIn2002SE_(machNo , dataStr , myfistrd , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same four-element by-value layout as `CzkIn2002SE_`, aimed at `CzkIn2010znykt_`.
		/// </summary>
		public virtual string CzkIn2010znykt_(short machNo, string dataStr, byte myfistrd)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , myfistrd , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkIn2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			return _ret;
		}
		/// <summary>
		/// Direct call where only `tryCount` can change on return.
		/// </summary>
		public virtual string CzkIn2010znykt_(short machNo, string dataStr, byte myfistrd, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkIn2010znykt_(machNo , dataStr , myfistrd , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`/`dataStr` pattern; after the invoke, index 0 goes back to `machNo` and index 1
		/// to `dataStr`.
		/// </summary>
		public virtual string CzkInOut_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkInOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkInOut_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		/// <summary>
		/// Direct overload with `machNo`, `dataStr` and `tryCount` by reference.
		/// </summary>
		public virtual string CzkInOut_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkInOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkInOut_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same layout and copy-back as `CzkInOut_`, targeting `CzkInOut2002SE_`.
		/// </summary>
		public virtual string CzkInOut2002SE_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkInOut2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		public virtual string CzkInOut2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkInOut2002SE_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same layout and copy-back as `CzkInOut_`, targeting `CzkInOut2010znykt_`.
		/// </summary>
		public virtual string CzkInOut2010znykt_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkInOut2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		public virtual string CzkInOut2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkInOut2010znykt_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`/`dataStr` pattern with try count 5; the updated try count at index 2 is not
		/// returned.
		/// </summary>
		public virtual string CzkOut_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkOut_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		public virtual string CzkOut_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkOut_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same layout as `CzkOut_`; only the name looked up by reflection differs.
		/// </summary>
		public virtual string CzkOut2002SE_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkOut2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		public virtual string CzkOut2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkOut2002SE_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// Same layout as `CzkOut_`, targeting `CzkOut2010znykt_`.
		/// </summary>
		public virtual string CzkOut2010znykt_(ref short machNo, ref string dataStr)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , dataStr , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("CzkOut2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			dataStr = (string)_p[1];
			return _ret;
		}
		public virtual string CzkOut2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CzkOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.CzkOut2010znykt_(ref machNo , ref dataStr , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`-only pattern: a two-element array (`machNo`, 5), with `machNo` read back from
		/// index 0.
		/// </summary>
		public virtual string NoMoneyIn_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("NoMoneyIn_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		/// <summary>
		/// Direct overload; `machNo` and `tryCount` are both by reference.
		/// </summary>
		public virtual string NoMoneyIn_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.NoMoneyIn_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`-only pattern targeting `NoMoneyInOut2002SE_`; the try count is fixed at 5 and
		/// not reported back.
		/// </summary>
		public virtual string NoMoneyInOut2002SE_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("NoMoneyInOut2002SE_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		public virtual string NoMoneyInOut2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.NoMoneyInOut2002SE_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`-only pattern targeting `NoMoneyInOut2010znykt_`.
		/// </summary>
		public virtual string NoMoneyInOut2010znykt_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("NoMoneyInOut2010znykt_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		public virtual string NoMoneyInOut2010znykt_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.NoMoneyInOut2010znykt_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`-only pattern targeting `NoMoneyOut_`, with copy-back of index 0.
		/// </summary>
		public virtual string NoMoneyOut_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("NoMoneyOut_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		public virtual string NoMoneyOut_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoMoneyOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.NoMoneyOut_(ref machNo , ref tryCount);
			return _ret;
		}
		/// <summary>
		/// `machNo`-only pattern: `machNo` with try count 5, and `machNo` restored from `_p[0]`
		/// after the invoke.
		/// </summary>
		public virtual string NoDayCountIn_(ref short machNo)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _p =new object[]{machNo , (byte)5 };
			System.Type _t = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _m = _t.GetMethod("NoDayCountIn_");
			string _ret = (string)_m.Invoke(ocx , _p);
			machNo = (short)_p[0];
			return _ret;
		}
		/// <summary>
		/// Direct overload; the caller supplies the try count and sees the control's changes to
		/// `machNo` and `tryCount`.
		/// </summary>
		public virtual string NoDayCountIn_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null )
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string _ret = (string)ocx.NoDayCountIn_(ref machNo , ref tryCount);
			return _ret;
		}
	}

}
