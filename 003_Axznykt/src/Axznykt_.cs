/*
 * Wraps a COM ActiveX control of type znykt._znykt_ as a Windows Forms control by deriving from
 * AxHost, exposing the CommNo, PropertyX and PropertyY properties and a set of string-returning
 * methods. Every property accessor and method first checks the ocx field and throws
 * AxHost.InvalidActiveXStateException while it is null, so nothing works until the hosted control
 * instance has been stored there. Each method comes as a pair of overloads. The overload taking
 * tryCount forwards straight to the same-named method on ocx. The shorter overload calls that
 * method through reflection with 5 in the tryCount position, then copies any by-ref arguments back
 * from the argument array.
 */
namespace Axznykt
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using znykt;


    [DesignTimeVisible(true), AxHost.ClsidAttribute("{66be2c43-28b2-47ad-bf13-65ec223970bb}")]
    public partial class Axznykt_ : AxHost
    {
        /// <summary>
        /// Hosted control instance that every member forwards to; while it is null each property
        /// accessor and method throws instead of calling through.
        /// </summary>
        private znykt._znykt_ ocx;
        private Axznykt_EventMulticaster eventMulticaster;
        /// <summary>
        /// An AxHost.ConnectionPointCookie represents a COM connection-point subscription, the
        /// mechanism by which a COM control's events reach the host.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// AxHost uses the CLSID string passed here to create the COM object; the same GUID is
        /// repeated in the ClsidAttribute on the class, so change both together.
        /// </summary>
        public Axznykt_() : base("66be2c43-28b2-47ad-bf13-65ec223970bb")
        {
        }
        	/// <summary>
        	/// DispId ties the property to the control's dispatch ID. Hidden stops the designer
        	/// from writing the value into generated form code, so it has to be assigned in code at
        	/// run time.
        	/// </summary>
        	[DispId(1745027074), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual byte CommNo
	{
		
		// Reads straight from the control on every access; the wrapper keeps no copy of the value.
		get
		{
			// The exception carries the member name and the PropertyGet kind, so the failure shows
			// which access was attempted before the control existed.
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("CommNo",AxHost.ActiveXInvokeKind.PropertyGet);
			return ocx.CommNo;
		}
		// Writes go straight to the control. A value assigned while ocx is null is not stored for
		// later; the setter throws instead.
		set{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("CommNo", AxHost.ActiveXInvokeKind.PropertySet);
			ocx.CommNo = value;
		}
	}
	
	/// <summary>
	/// Write-only: with no getter the value cannot be read back through this wrapper, and
	/// Browsable(false) hides it from the property grid.
	/// </summary>
	[DispId(1745027073), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
	public virtual int PropertyX
	{
		set{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("PropertyX", AxHost.ActiveXInvokeKind.PropertySet);
			ocx.PropertyX = value;
		}
	}
	
	/// <summary>
	/// Same write-only pattern as PropertyX; each assignment is forwarded to the control
	/// immediately.
	/// </summary>
	[DispId(1745027072), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
	public virtual int PropertyY
	{
		set{
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("PropertyY", AxHost.ActiveXInvokeKind.PropertySet);
			ocx.PropertyY = value;
		}
	}
	
	/// <summary>
	/// Overload without tryCount: it reaches the control through reflection rather than a direct
	/// call, supplying 5 as the tryCount argument.
	/// </summary>
	public virtual string Fee2002SE_(ref short machNo)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("Fee2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		// Array slots follow the interface method's parameter order: machNo first, then tryCount.
		object[] paramsArray = new object[2];
		paramsArray[0] = machNo;
		// The cast matters. Without it the literal would box as an int, which reflection will not
		// narrow to the byte tryCount parameter, so Invoke would throw ArgumentException.
		paramsArray[1] = (byte)5;
		Type type = typeof(znykt._znykt_);
		// GetMethod looks the method up by name on the interface type on every call. It returns
		// null when no public method has that name and throws AmbiguousMatchException when more
		// than one does.
		MethodInfo methInfo = type.GetMethod("Fee2002SE_");
		// Invoke writes ref results back into paramsArray, not into the locals. Any exception the
		// control throws arrives wrapped in TargetInvocationException, whereas the direct overload
		// lets it surface unwrapped.
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		// Copies the possibly updated machNo out of the array; without this line the caller's
		// variable would never see the control's change. tryCount is not copied back, since the
		// caller did not supply it.
		machNo = (short) paramsArray[0];
		return returnItem;
	}
	
	/// <summary>
	/// Direct overload: the ref arguments pass straight through, so the control's updates to machNo
	/// and tryCount reach the caller with no copying.
	/// </summary>
	public virtual string Fee2002SE_(ref short machNo, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("Fee2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.Fee2002SE_(ref machNo, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Three slots: machNo, dataStr, then the default tryCount of 5. Both caller-supplied values
	/// are read back after the call.
	/// </summary>
	public virtual string ReadRecCount2002SE_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadRecCount2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadRecCount2002SE_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		// dataStr is copied back as well, so text the control writes into it replaces the caller's
		// string. A null that comes back stays null through the cast.
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Lets the caller choose tryCount and then see any value the control leaves in it.
	/// </summary>
	public virtual string ReadRecCount2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadRecCount2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadRecCount2002SE_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same reflection pattern as ReadRecCount2002SE_; only the looked-up name differs. The name
	/// literal must match the interface method exactly, or GetMethod returns null and the Invoke
	/// line throws NullReferenceException.
	/// </summary>
	public virtual string ReadRecCount2010znykt_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadRecCount2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadRecCount2010znykt_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Direct call; all three arguments are shared by reference with the control.
	/// </summary>
	public virtual string ReadRecCount2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadRecCount2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadRecCount2010znykt_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Takes no caller arguments, so the array holds only the default tryCount and nothing is
	/// copied back after Invoke.
	/// </summary>
	public virtual string ZbReadID_()
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ZbReadID_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[1];
		paramsArray[0] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ZbReadID_");
		// The result is cast to string, so a null returned by the control reaches the caller as
		// null.
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		return returnItem;
	}
	
	/// <summary>
	/// tryCount is the only argument; after the call it holds whatever value the control wrote to
	/// it.
	/// </summary>
	public virtual string ZbReadID_(ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ZbReadID_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ZbReadID_(ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Takes sectNo where the other methods take machNo, but the slot order is the same: sectNo,
	/// dataStr, tryCount.
	/// </summary>
	public virtual string ZbLoadPassword2002_(ref short sectNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ZbLoadPassword2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = sectNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ZbLoadPassword2002_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		// Both the short and the string are read back from the same slots they were placed in.
		sectNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Forwards sectNo, dataStr and tryCount by reference without reflection.
	/// </summary>
	public virtual string ZbLoadPassword2002_(ref short sectNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ZbLoadPassword2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ZbLoadPassword2002_(ref sectNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Example: with machNo = 3 the array becomes {3, 5}. After Invoke, slot 0 is unboxed back to
	/// short and assigned to machNo.
	/// </summary>
	public virtual string ReadDinnerTime_(ref short machNo)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[2];
		paramsArray[0] = machNo;
		paramsArray[1] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerTime_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		return returnItem;
	}
	
	/// <summary>
	/// Direct counterpart of the overload above; the caller's machNo and tryCount are passed by
	/// reference.
	/// </summary>
	public virtual string ReadDinnerTime_(ref short machNo, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerTime_(ref machNo, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same two-slot shape as ReadDinnerTime_; only the reflected method name differs.
	/// </summary>
	public virtual string ReadDinnerTime2001_(ref short machNo)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[2];
		paramsArray[0] = machNo;
		paramsArray[1] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerTime2001_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		// Only machNo is returned to the caller. The byte in slot 1 is discarded after the call.
		machNo = (short) paramsArray[0];
		return returnItem;
	}
	
	public virtual string ReadDinnerTime2001_(ref short machNo, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerTime2001_(ref machNo, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Example: with machNo 7 and a string s, the array is {7, s, 5}. After Invoke, slots 0 and 1
	/// are copied back, so the caller sees whatever the control left there.
	/// </summary>
	public virtual string ReadDinnerTime2002_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerTime2002_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		// The (short) unboxing needs the slot to hold a boxed short. It does, because reflection
		// writes back values of the parameter's own type.
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerTime2002_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerTime2002_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Follows the ReadDinnerTime2002_ layout with a different method name.
	/// </summary>
	public virtual string ReadDinnerTime2002SE_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerTime2002SE_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Direct overload, so exceptions from the control are not wrapped by reflection here.
	/// </summary>
	public virtual string ReadDinnerTime2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerTime2002SE_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same three-slot reflection call; the name literal selects the interface method.
	/// </summary>
	public virtual string ReadDinnerTime2010znykt_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerTime2010znykt_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerTime2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerTime2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerTime2010znykt_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// The LoadDinnerTime_ family passes dataStr in and still copies it back, so the caller's
	/// string can differ after the call returns.
	/// </summary>
	public virtual string LoadDinnerTime_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("LoadDinnerTime_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		// Unlike machNo, a replaced dataStr is a new string reference; the caller's variable is
		// rebound to it.
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Passes the caller's tryCount instead of the default 5.
	/// </summary>
	public virtual string LoadDinnerTime_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.LoadDinnerTime_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same pattern as LoadDinnerTime_; only the interface method name changes.
	/// </summary>
	public virtual string LoadDinnerTime2001_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("LoadDinnerTime2001_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Direct call with the caller's own tryCount.
	/// </summary>
	public virtual string LoadDinnerTime2001_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.LoadDinnerTime2001_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Reflection overload with the same three-slot layout: machNo, dataStr, then 5 for tryCount.
	/// </summary>
	public virtual string LoadDinnerTime2002_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("LoadDinnerTime2002_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	public virtual string LoadDinnerTime2002_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.LoadDinnerTime2002_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same layout again; the values in slots 0 and 1 are the only ones returned to the caller.
	/// </summary>
	public virtual string LoadDinnerTime2002SE_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("LoadDinnerTime2002SE_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	public virtual string LoadDinnerTime2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.LoadDinnerTime2002SE_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same three-slot reflection call, targeting the method with this exact name.
	/// </summary>
	public virtual string LoadDinnerTime2010znykt_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("LoadDinnerTime2010znykt_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	public virtual string LoadDinnerTime2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("LoadDinnerTime2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.LoadDinnerTime2010znykt_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// The Delete overloads use the same three-slot layout. dataStr goes in at slot 1, and whatever
	/// the control leaves there is copied back.
	/// </summary>
	public virtual string DeleteDinnerTime2002SE_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("DeleteDinnerTime2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("DeleteDinnerTime2002SE_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Direct call; the ref arguments are shared with the control.
	/// </summary>
	public virtual string DeleteDinnerTime2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("DeleteDinnerTime2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.DeleteDinnerTime2002SE_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Reflection form of the method below, with tryCount fixed at 5.
	/// </summary>
	public virtual string DeleteDinnerTime2010znykt_(ref short machNo, ref string dataStr)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("DeleteDinnerTime2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = dataStr;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("DeleteDinnerTime2010znykt_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		dataStr = (string) paramsArray[1];
		return returnItem;
	}
	
	public virtual string DeleteDinnerTime2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("DeleteDinnerTime2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.DeleteDinnerTime2010znykt_(ref machNo, ref dataStr, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// The ReadDinnerPrice methods take a byte iCType in slot 1 instead of a string. It is copied
	/// back, so the caller's iCType can change.
	/// </summary>
	public virtual string ReadDinnerPrice_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		// The (byte) unboxing needs the slot to still hold a boxed byte. Reflection writes back
		// the parameter's own type, so it does.
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerPrice_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Example: machNo 1 and iCType 2 give the array {1, 2, 5}. tryCount in slot 2 is the only
	/// value not returned to the caller.
	/// </summary>
	public virtual string ReadDinnerPrice2001_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice2001_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerPrice2001_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice2001_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same byte-slot pattern as ReadDinnerPrice_, with a different method name.
	/// </summary>
	public virtual string ReadDinnerPrice2002_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice2002_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerPrice2002_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice2002_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Reflection form; an exception raised inside the control surfaces as
	/// TargetInvocationException.
	/// </summary>
	public virtual string ReadDinnerPrice2002SE_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice2002SE_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerPrice2002SE_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice2002SE_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same three-slot layout: machNo, iCType, then the default tryCount.
	/// </summary>
	public virtual string ReadDinnerPrice2010znykt_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice2010znykt_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	public virtual string ReadDinnerPrice2010znykt_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice2010znykt_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same iCType pattern; the long name literal must match the interface member character for
	/// character for GetMethod to find it.
	/// </summary>
	public virtual string ReadDinnerPrice2002SE42001_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2002SE42001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice2002SE42001_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Direct call with the caller's tryCount, which the control can also change.
	/// </summary>
	public virtual string ReadDinnerPrice2002SE42001_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2002SE42001_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice2002SE42001_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}
	
	/// <summary>
	/// Same reflection pattern as the other ReadDinnerPrice overloads; machNo and iCType are both
	/// copied back afterwards.
	/// </summary>
	public virtual string ReadDinnerPrice2001_2006_(ref short machNo, ref byte iCType)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2001_2006_", AxHost.ActiveXInvokeKind.MethodInvoke);
		object[] paramsArray = new object[3];
		paramsArray[0] = machNo;
		paramsArray[1] = iCType;
		paramsArray[2] = (byte)5;
		Type type = typeof(znykt._znykt_);
		MethodInfo methInfo = type.GetMethod("ReadDinnerPrice2001_2006_");
		string returnItem = (string) methInfo.Invoke(ocx, paramsArray);
		machNo = (short) paramsArray[0];
		iCType = (byte) paramsArray[1];
		return returnItem;
	}
	
	/// <summary>
	/// Direct counterpart: all three values are passed by reference, so no copying back is needed.
	/// </summary>
	public virtual string ReadDinnerPrice2001_2006_(ref short machNo, ref byte iCType, ref byte tryCount)
	{
		if (ocx == null) throw new AxHost.InvalidActiveXStateException("ReadDinnerPrice2001_2006_", AxHost.ActiveXInvokeKind.MethodInvoke);
		string returnItem = ocx.ReadDinnerPrice2001_2006_(ref machNo, ref iCType, ref tryCount);
		return returnItem;
	}

    }

}
