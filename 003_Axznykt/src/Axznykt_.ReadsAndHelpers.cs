/*
 * Forwards calls from .NET code to the ActiveX control held in the ocx field, with one public
 * virtual method for each control method it exposes. Every method first checks ocx and, when it is
 * null, throws AxHost.InvalidActiveXStateException carrying its own name and
 * ActiveXInvokeKind.MethodInvoke, so nothing reaches the control until ocx is set. Many operations
 * come as a pair of overloads. The overload taking tryCount calls ocx directly. The shorter one
 * passes the byte 5 as tryCount, reaches the same-named method on znykt._znykt_ through
 * reflection, and then copies the ref arguments back from the argument array. The remaining
 * members are single direct pass-throughs.
 */
using System;
using System.Windows.Forms;
namespace Axznykt
{	
	public partial class Axznykt_ : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Direct pass-through: machNo and tryCount are forwarded by ref, so any value the control
		/// writes into either of them is visible to the caller after the call returns.
		/// </summary>
		public virtual System.String InBrakeBreak2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("InBrakeBreak2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String inBrakeBreak2002SE_ = ocx.InBrakeBreak2002SE_(ref machNo, ref tryCount);
			return inBrakeBreak2002SE_;
		}
		/// <summary>
		/// Reflection overload: behaves like the tryCount overload below with tryCount fixed at 5,
		/// but only machNo is written back to the caller.
		/// </summary>
		public virtual System.String OutBrakeBreak2002SE_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("OutBrakeBreak2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			// Arguments are boxed in the target's parameter order, machNo then the literal byte 5
			// as tryCount. MethodInfo.Invoke writes ref results back into this array, not into the
			// caller's variables, which is why the copy-back after the call is needed.
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			// The lookup uses only the method name and is repeated on every call; nothing is
			// cached between calls.
			System.Reflection.MethodInfo _method = _type.GetMethod("OutBrakeBreak2002SE_");
			// Exceptions thrown by the control arrive here wrapped in TargetInvocationException,
			// whereas the direct overload lets them surface unwrapped; the cast accepts a string
			// or null result.
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			// Unboxes machNo from slot 0, which only works while that slot holds a boxed short.
			// The tryCount slot is dropped, so whatever the control did to it is never seen by the
			// caller.
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		/// <summary>
		/// Direct form of the call above: the caller chooses tryCount and also sees any change the
		/// control makes to it.
		/// </summary>
		public virtual System.String OutBrakeBreak2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("OutBrakeBreak2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String outBrakeBreak2002SE_ = ocx.OutBrakeBreak2002SE_(ref machNo, ref tryCount);
			return outBrakeBreak2002SE_;
		}
		/// <summary>
		/// Same reflection pattern as OutBrakeBreak2002SE_(ref short): tryCount is fixed at 5 and
		/// only machNo is copied back from slot 0.
		/// </summary>
		public virtual System.String CarNoPass2002SE_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("CarNoPass2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("CarNoPass2002SE_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		/// <summary>
		/// Direct pass-through with a caller-chosen tryCount; both ref values flow back unchanged
		/// by this wrapper.
		/// </summary>
		public virtual System.String CarNoPass2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("CarNoPass2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String carNoPass2002SE_ = ocx.CarNoPass2002SE_(ref machNo, ref tryCount);
			return carNoPass2002SE_;
		}
		/// <summary>
		/// Reflection overload with tryCount fixed at 5; exceptions arrive wrapped by
		/// MethodInfo.Invoke, and only machNo returns to the caller.
		/// </summary>
		public virtual System.String HaveNo2002SE_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("HaveNo2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("HaveNo2002SE_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		/// <summary>
		/// Direct pass-through of machNo and tryCount by ref.
		/// </summary>
		public virtual System.String HaveNo2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("HaveNo2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String haveNo2002SE_ = ocx.HaveNo2002SE_(ref machNo, ref tryCount);
			return haveNo2002SE_;
		}
		/// <summary>
		/// mSec is passed by ref straight to the control; the wrapper itself adds no waiting, so
		/// any pause happens inside the control's call.
		/// </summary>
		public virtual void Delay(ref int mSec)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Delay",AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Delay(ref mSec);
		}
		/// <summary>
		/// Same shape as Delay: mSec goes by ref to the control's MinDelay, and any update the
		/// control makes to it is visible to the caller.
		/// </summary>
		public virtual void MinDelay(ref int mSec)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("MinDelay",AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.MinDelay(ref mSec);
		}
		/// <summary>
		/// The object is passed by ref and the control's result is returned as an untyped object,
		/// with no conversion here.
		/// </summary>
		public virtual object GetPath(ref object oObject)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("GetPath",AxHost.ActiveXInvokeKind.MethodInvoke);
			object getPath = ocx.GetPath(ref oObject);
			return getPath;
		}
		/// <summary>
		/// strXT goes by ref and the control's string result is returned as is.
		/// </summary>
		public virtual System.String GetsRevision(ref string strXT)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("GetsRevision",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String getsRevision = ocx.GetsRevision(ref strXT);
			return getsRevision;
		}
		/// <summary>
		/// Converts through the control; its result is converted to double by an explicit cast
		/// before being returned.
		/// </summary>
		public virtual System.Double Bin2Dec(ref string inputData)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Bin2Dec",AxHost.ActiveXInvokeKind.MethodInvoke);
			// The explicit double cast is the only processing this wrapper adds; inputData still
			// travels by ref and may come back changed.
			System.Double bin2Dec = (double)ocx.Bin2Dec(ref inputData);
			return bin2Dec;
		}
		/// <summary>
		/// Passes inputData as a ref double and returns the control's string unchanged.
		/// </summary>
		public virtual System.String Dec2Bin(ref double inputData)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Dec2Bin",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String dec2Bin = ocx.Dec2Bin(ref inputData);
			return dec2Bin;
		}
		/// <summary>
		/// Same ref-string pass-through as Hex2Bin below; the wrapper neither validates nor trims
		/// the input.
		/// </summary>
		public virtual System.String Bin2Hex(ref string inputData)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Bin2Hex",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String bin2Hex = ocx.Bin2Hex(ref inputData);
			return bin2Hex;
		}
		public virtual System.String Hex2Bin(ref string inputData)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Hex2Bin",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String hex2Bin = ocx.Hex2Bin(ref inputData);
			return hex2Bin;
		}
		/// <summary>
		/// Like Bin2Dec, the control's result is explicitly cast to double before it is returned.
		/// </summary>
		public virtual System.Double Hex2Dec(ref string inputData)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Hex2Dec",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.Double hex2Dec = (double)ocx.Hex2Dec(ref inputData);
			return hex2Dec;
		}
		/// <summary>
		/// Passes a ref double and returns the control's string result without change.
		/// </summary>
		public virtual System.String Dec2Hex(ref double inputData)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("Dec2Hex",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String dec2Hex = ocx.Dec2Hex(ref inputData);
			return dec2Hex;
		}
		/// <summary>
		/// Unlike Hex2Dec, which yields a double, this returns the control's string result.
		/// </summary>
		public virtual System.String HexToDec(ref string hexStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("HexToDec",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String hexToDec = ocx.HexToDec(ref hexStr);
			return hexToDec;
		}
		/// <summary>
		/// The input is a ref byte, not a string, so only values 0 to 255 can be passed; the
		/// control's string result is returned unchanged.
		/// </summary>
		public virtual System.String DecToHex(ref byte decStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("DecToHex",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String decToHex = ocx.DecToHex(ref decStr);
			return decToHex;
		}
		/// <summary>
		/// Takes no arguments and returns the control's string result directly.
		/// </summary>
		public virtual System.String GetDefaultPrinter()
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("GetDefaultPrinter",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String getDefaultPrinter = ocx.GetDefaultPrinter();
			return getDefaultPrinter;
		}
		/// <summary>
		/// deviceName is forwarded by ref; the wrapper adds no check on the name.
		/// </summary>
		public virtual void SetDefaultPrinter(ref string deviceName)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("SetDefaultPrinter",AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetDefaultPrinter(ref deviceName);
		}
		/// <summary>
		/// Both iCmd and str are passed by value, so unlike most methods here nothing flows back
		/// into the caller's arguments.
		/// </summary>
		public virtual System.String ReadStr2010znyk(short iCmd, string str)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadStr2010znyk",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readStr2010znyk = ocx.ReadStr2010znyk(iCmd, str);
			return readStr2010znyk;
		}
		/// <summary>
		/// Parameterless call with no result; only the null check on ocx is added.
		/// </summary>
		public virtual void ZbSpeak_()
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbSpeak_",AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.ZbSpeak_();
		}
		public virtual void ZbSleep_()
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbSleep_",AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.ZbSleep_();
		}
		/// <summary>
		/// Returns the control's string result directly.
		/// </summary>
		public virtual System.String ZbSearch_()
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbSearch_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String zbSearch_ = ocx.ZbSearch_();
			return zbSearch_;
		}
		/// <summary>
		/// Reflection overload with tryCount fixed at 5; blockNo is a byte, so slot 0 is unboxed as
		/// byte rather than short.
		/// </summary>
		public virtual System.String ZbReadCard_(ref byte blockNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbReadCard_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {blockNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ZbReadCard_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			// The cast must match the boxed type exactly: slot 0 holds a byte here, so unboxing it
			// as short would throw.
			blockNo = ((byte)(_args[0]));
			return _retValue;
		}
		/// <summary>
		/// Direct form, in which the caller controls tryCount and sees any change the control makes
		/// to it.
		/// </summary>
		public virtual System.String ZbReadCard_(ref byte blockNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbReadCard_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String zbReadCard_ = ocx.ZbReadCard_(ref blockNo, ref tryCount);
			return zbReadCard_;
		}
		/// <summary>
		/// Same pattern as ZbReadCard_(ref byte): a byte in slot 0 is copied back and tryCount is
		/// fixed at 5.
		/// </summary>
		public virtual System.String ZbReadCard2002_(ref byte blockNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbReadCard2002_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {blockNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ZbReadCard2002_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			blockNo = ((byte)(_args[0]));
			return _retValue;
		}
		public virtual System.String ZbReadCard2002_(ref byte blockNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbReadCard2002_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String zbReadCard2002_ = ocx.ZbReadCard2002_(ref blockNo, ref tryCount);
			return zbReadCard2002_;
		}
		/// <summary>
		/// Three-slot reflection call: blockNo, dataStr, then 5 for tryCount. Both ref inputs are
		/// copied back, the string from slot 1.
		/// </summary>
		public virtual System.String ZbWriteCard_(ref byte blockNo, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbWriteCard_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {blockNo,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ZbWriteCard_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			blockNo = ((byte)(_args[0]));
			// Slot 1 may hold a string the control rewrote, or null; either reaches the caller
			// through dataStr.
			dataStr = ((System.String )(_args[1]));
			return _retValue;
		}
		public virtual System.String ZbWriteCard_(ref byte blockNo, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ZbWriteCard_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String zbWriteCard_ = ocx.ZbWriteCard_(ref blockNo, ref dataStr, ref tryCount);
			return zbWriteCard_;
		}
		/// <summary>
		/// Reflection overload with tryCount fixed at 5; only machNo is copied back.
		/// </summary>
		public virtual System.String ReadTime_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadTime_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		public virtual System.String ReadTime_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readTime_ = ocx.ReadTime_(ref machNo, ref tryCount);
			return readTime_;
		}
		/// <summary>
		/// The argument array holds only the literal tryCount of 5. Since it is not tied to any
		/// caller variable, there is nothing to copy back and only the result is returned.
		/// </summary>
		public virtual System.String ReadCtrlNo_()
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadCtrlNo_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadCtrlNo_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			return _retValue;
		}
		/// <summary>
		/// Direct form, in which tryCount is passed and returned by ref.
		/// </summary>
		public virtual System.String ReadCtrlNo_(ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadCtrlNo_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readCtrlNo_ = ocx.ReadCtrlNo_(ref tryCount);
			return readCtrlNo_;
		}
		/// <summary>
		/// Same reflection pattern as ReadTime_: tryCount is fixed at 5 and machNo is restored from
		/// slot 0.
		/// </summary>
		public virtual System.String ReadTime2002_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2002_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadTime2002_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		public virtual System.String ReadTime2002_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2002_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readTime2002_1 = ocx.ReadTime2002_(ref machNo, ref tryCount);
			return readTime2002_1;
		}
		/// <summary>
		/// Identical in shape to ReadTime2002_, differing only in the method name looked up by
		/// reflection.
		/// </summary>
		public virtual System.String ReadTime2002SE_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadTime2002SE_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		public virtual System.String ReadTime2002SE_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2002SE_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readTime2002SE_1 = ocx.ReadTime2002SE_(ref machNo, ref tryCount);
			return readTime2002SE_1;
		}
		/// <summary>
		/// ltmp1 and ltmp2 are value parameters, so they sit in slots 1 and 2 and are not copied
		/// back; only machNo returns, and tryCount goes in slot 3 as 5.
		/// </summary>
		public virtual System.String ReadTime2010znyktB_(ref short machNo, int ltmp1, int ltmp2)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2010znyktB_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,ltmp1,ltmp2,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadTime2010znyktB_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		/// <summary>
		/// Direct form, with ltmp1 and ltmp2 by value and machNo and tryCount by ref.
		/// </summary>
		public virtual System.String ReadTime2010znyktB_(ref short machNo, int ltmp1, int ltmp2, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2010znyktB_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readTime2010znyktB_1 = ocx.ReadTime2010znyktB_(ref machNo, ltmp1, ltmp2, ref tryCount);
			return readTime2010znyktB_1;
		}
		/// <summary>
		/// Reflection overload with tryCount fixed at 5 and machNo copied back from slot 0.
		/// </summary>
		public virtual System.String ReadTime2010znykt_(ref short machNo)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadTime2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			return _retValue;
		}
		public virtual System.String ReadTime2010znykt_(ref short machNo, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadTime2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readTime2010znykt_1 = ocx.ReadTime2010znykt_(ref machNo, ref tryCount);
			return readTime2010znykt_1;
		}
		/// <summary>
		/// iLen is by value in slot 2 and is not restored; machNo and cmd are copied back from
		/// slots 0 and 1, and tryCount is 5 in slot 3.
		/// </summary>
		public virtual System.String ReadByte2010znykt_(ref short machNo, ref short cmd, short iLen)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadByte2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,iLen,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("ReadByte2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			return _retValue;
		}
		/// <summary>
		/// Direct form, in which machNo, cmd and tryCount are by ref while iLen is by value.
		/// </summary>
		public virtual System.String ReadByte2010znykt_(ref short machNo, ref short cmd, short iLen, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("ReadByte2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String readByte2010znykt_1 = ocx.ReadByte2010znykt_(ref machNo, ref cmd, iLen, ref tryCount);
			return readByte2010znykt_1;
		}
		/// <summary>
		/// dataStr sits in slot 3 because iLen takes slot 2. The copy-back therefore reads index 3
		/// for the string and skips iLen.
		/// </summary>
		public virtual System.String LoadByte2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadByte2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,iLen,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("LoadByte2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			// If a parameter is added or reordered, these slot indexes must move with the argument
			// array or the casts will fail.
			dataStr = ((System.String )(_args[3]));
			return _retValue;
		}
		public virtual System.String LoadByte2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadByte2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String loadByte2010znykt_1 = ocx.LoadByte2010znykt_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
			return loadByte2010znykt_1;
		}
		/// <summary>
		/// Same slot layout as LoadByte2010znykt_: machNo, cmd, iLen, dataStr, then 5 as tryCount,
		/// with dataStr restored from slot 3.
		/// </summary>
		public virtual System.String LoadByteNoX2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadByteNoX2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,iLen,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("LoadByteNoX2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			dataStr = ((System.String )(_args[3]));
			return _retValue;
		}
		public virtual System.String LoadByteNoX2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadByteNoX2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String loadByteNoX2010znykt_1 = ocx.LoadByteNoX2010znykt_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
			return loadByteNoX2010znykt_1;
		}
		/// <summary>
		/// Six slots: machNo, cmd, cmd1, iLen, dataStr, then 5. Three shorts and the string are
		/// copied back, and iLen in slot 3 is skipped.
		/// </summary>
		public virtual System.String LoadLs2010znykt_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadLs2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,cmd1,iLen,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("LoadLs2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			cmd1 = ((short)(_args[2]));
			// dataStr is at index 4 here because cmd1 pushes it one slot further than in
			// LoadByte2010znykt_.
			dataStr = ((System.String )(_args[4]));
			return _retValue;
		}
		public virtual System.String LoadLs2010znykt_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadLs2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String loadLs2010znykt_1 = ocx.LoadLs2010znykt_(ref machNo, ref cmd, ref cmd1, iLen, ref dataStr, ref tryCount);
			return loadLs2010znykt_1;
		}
		/// <summary>
		/// Same six-slot layout and copy-back as LoadLs2010znykt_, differing only in the method
		/// name looked up.
		/// </summary>
		public virtual System.String LoadLsNoX2010znykt_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadLsNoX2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,cmd1,iLen,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("LoadLsNoX2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			cmd1 = ((short)(_args[2]));
			dataStr = ((System.String )(_args[4]));
			return _retValue;
		}
		public virtual System.String LoadLsNoX2010znykt_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadLsNoX2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String loadLsNoX2010znykt_1 = ocx.LoadLsNoX2010znykt_(ref machNo, ref cmd, ref cmd1, iLen, ref dataStr, ref tryCount);
			return loadLsNoX2010znykt_1;
		}
		/// <summary>
		/// Same layout as LoadByte2010znykt_: dataStr in slot 3 is restored along with machNo and
		/// cmd.
		/// </summary>
		public virtual System.String LoadLed2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadLed2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,iLen,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("LoadLed2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			dataStr = ((System.String )(_args[3]));
			return _retValue;
		}
		public virtual System.String LoadLed2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadLed2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String loadLed2010znykt_1 = ocx.LoadLed2010znykt_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
			return loadLed2010znykt_1;
		}
		/// <summary>
		/// iLen and iLenR both travel by value in slots 2 and 3, so dataStr moves to slot 4; only
		/// machNo, cmd and dataStr are restored.
		/// </summary>
		public virtual System.String LoadReadByteNoX2010znykt_(ref short machNo, ref short cmd, short iLen, short iLenR, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadReadByteNoX2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,iLen,iLenR,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("LoadReadByteNoX2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			dataStr = ((System.String )(_args[4]));
			return _retValue;
		}
		/// <summary>
		/// Direct form, in which iLen and iLenR are by value and every other argument is by ref.
		/// </summary>
		public virtual System.String LoadReadByteNoX2010znykt_(ref short machNo, ref short cmd, short iLen, short iLenR, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("LoadReadByteNoX2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String loadReadByteNoX2010znykt_1 = ocx.LoadReadByteNoX2010znykt_(ref machNo, ref cmd, iLen, iLenR, ref dataStr, ref tryCount);
			return loadReadByteNoX2010znykt_1;
		}
		/// <summary>
		/// Same slot layout as LoadByte2010znykt_: machNo, cmd, iLen, dataStr, then 5 as tryCount,
		/// with three values copied back.
		/// </summary>
		public virtual System.String General2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("General2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			object[] _args = new object[] {machNo,cmd,iLen,dataStr,(byte)5};
			System.Type _type = typeof(znykt._znykt_);
			System.Reflection.MethodInfo _method = _type.GetMethod("General2010znykt_");
			System.String _retValue = (System.String)_method.Invoke(ocx, _args);
			machNo = ((short)(_args[0]));
			cmd = ((short)(_args[1]));
			dataStr = ((System.String )(_args[3]));
			return _retValue;
		}
		/// <summary>
		/// Direct form, which forwards all five arguments and returns the control's string result
		/// unchanged.
		/// </summary>
		public virtual System.String General2010znykt_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
		{
			if( ocx == null ) throw new AxHost.InvalidActiveXStateException("General2010znykt_",AxHost.ActiveXInvokeKind.MethodInvoke);
			System.String general2010znykt_1 = ocx.General2010znykt_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
			return general2010znykt_1;
		}
	}
}
