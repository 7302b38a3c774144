/*
 * Forwards calls from an AxHost wrapper to the hosted control's interface for dinner-price,
 * menu-price, toll-record, baud-rate, card-number conversion and 2010znykt command members, most
 * of them in two overloads. Each method first checks that the control object exists and throws
 * InvalidActiveXStateException naming the member if it does not. The overload that takes every
 * argument hands its refs straight to the typed interface member, so the control updates the
 * caller's variables in place. Where there is a shorter overload, it fills the missing trailing
 * arguments with fixed values, calls the same member through reflection with an object array, and
 * copies the by-ref slots back out of that array. No state is shared between methods apart from
 * the ocx reference they all read.
 */
namespace Axznykt
{
    using System.Windows.Forms;
    using znykt;

    public partial class Axznykt_ : AxHost
    {
        /// <summary>
        /// Short overload: the caller gives no tryCount, so 5 is used, and the call goes through
        /// reflection instead of the typed member because there is no variable to pass by reference
        /// for the missing argument.
        /// </summary>
        public virtual string LoadDinnerPrice_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            // A null control reference means there is nothing to invoke. The exception names the
            // member and the MethodInvoke kind, so the caller can tell which call was made before
            // the control existed. Every method here repeats this guard before touching ocx.
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slot order must match the interface signature exactly: machNo, iCType, dataStr,
            // tryCount. The literal is cast to byte because reflection binds a ref byte parameter
            // only to a boxed byte; a boxed int 5 would make Invoke throw ArgumentException
            // instead of converting it.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            // Invoke writes the control's final by-ref values into the array, not into the
            // caller's variables. Any exception the control raises arrives wrapped in
            // TargetInvocationException, unlike the typed overload below. The string cast fails if
            // the control returns a non-string object, and lets a null through.
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Copies the by-ref slots back to the caller. Each unbox needs the exact stored type,
            // so slot 0 must hold a short, slot 1 a byte and slot 2 a string. The tryCount slot at
            // index 3 is read by nobody, so whatever the control writes there is dropped.
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Full overload: passes all four refs, tryCount included, directly to the interface
        /// member, so no array and no copy-back are needed, and exceptions surface unwrapped.
        /// </summary>
        public virtual string LoadDinnerPrice_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The caller's variables are the ones the control may rewrite, so changes to machNo,
            // iCType, dataStr and tryCount are visible after return.
            return this.ocx.LoadDinnerPrice_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Same shape as LoadDinnerPrice_: defaults tryCount to 5 and copies machNo, iCType and
        /// dataStr back from the reflection array.
        /// </summary>
        public virtual string LoadDinnerPrice2001_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Four slots in signature order; the byte cast on 5 is what lets reflection bind it to
            // the ref byte tryCount parameter.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            // Looked up by name on the interface type each call; the member name string must match
            // the interface member exactly or GetMethod returns null and the Invoke line fails.
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice2001_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Typed call with the caller's own tryCount; nothing is boxed.
        /// </summary>
        public virtual string LoadDinnerPrice2001_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2001_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadDinnerPrice2001_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Defaults tryCount to 5; everything else passes through and is copied back as in the
        /// other dinner-price overloads.
        /// </summary>
        public virtual string LoadDinnerPrice2002_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slot 3 is the default tryCount; it is the only slot not copied back afterwards.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice2002_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Direct typed call; the control can change tryCount and the caller sees it.
        /// </summary>
        public virtual string LoadDinnerPrice2002_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2002_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadDinnerPrice2002_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Reflection-based short overload for the 2002SE variant, with tryCount fixed at 5.
        /// </summary>
        public virtual string LoadDinnerPrice2002SE_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same slot layout as the other dinner-price calls: machNo, iCType, dataStr, then the
            // byte tryCount.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice2002SE_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Values the control wrote into slots 0 to 2 flow back here; slot 3 is discarded.
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Typed call passing the caller's tryCount by reference.
        /// </summary>
        public virtual string LoadDinnerPrice2002SE_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2002SE_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadDinnerPrice2002SE_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Short overload for the 2010znykt dinner-price member; tryCount defaults to 5, not the 1
        /// used by the NoRet members further down.
        /// </summary>
        public virtual string LoadDinnerPrice2010znykt_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slot order and the byte cast follow the same rules as every other reflection call
            // here.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            // Exceptions from the control come back wrapped in TargetInvocationException on this
            // path only.
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice2010znykt_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Direct interface call; refs are updated in place.
        /// </summary>
        public virtual string LoadDinnerPrice2010znykt_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2010znykt_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadDinnerPrice2010znykt_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Short overload for the 2002SE42001 variant with tryCount fixed at 5.
        /// </summary>
        public virtual string LoadDinnerPrice2002SE42001_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2002SE42001_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // machNo, iCType and dataStr are boxed here, so later changes by the control reach the
            // caller only through the copy-back lines.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            // The member name passed to GetMethod must match the interface exactly, digits
            // included.
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice2002SE42001_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Typed call with every argument supplied by the caller.
        /// </summary>
        public virtual string LoadDinnerPrice2002SE42001_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2002SE42001_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadDinnerPrice2002SE42001_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Short overload for the 2001_2006 variant; same defaults and copy-back as the other
        /// dinner-price methods.
        /// </summary>
        public virtual string LoadDinnerPrice2001_2006_(ref short machNo, ref byte iCType, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2001_2006_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Four slots; the last is the default tryCount of 5 as a byte.
            object[] parameters = new object[] { machNo, iCType, dataStr, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadDinnerPrice2001_2006_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Copy-back order matches slot order; a slot holding another type would make the unbox
            // cast throw InvalidCastException.
            machNo = (short) parameters[0];
            iCType = (byte) parameters[1];
            dataStr = (string) parameters[2];
            return str;
        }

        /// <summary>
        /// Typed call; tryCount comes from and returns to the caller.
        /// </summary>
        public virtual string LoadDinnerPrice2001_2006_(ref short machNo, ref byte iCType, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDinnerPrice2001_2006_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadDinnerPrice2001_2006_(ref machNo, ref iCType, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Reads with only machNo supplied; tryCount defaults to 5 and only machNo is copied back.
        /// </summary>
        public virtual string ReadMenuPrice_(ref short machNo)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadMenuPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Two slots: machNo, then the byte tryCount.
            object[] parameters = new object[] { machNo, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("ReadMenuPrice_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Slot 1 is not read back, so any change the control makes to the default tryCount is
            // lost.
            machNo = (short) parameters[0];
            return str;
        }

        /// <summary>
        /// Typed call passing both refs directly.
        /// </summary>
        public virtual string ReadMenuPrice_(ref short machNo, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadMenuPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadMenuPrice_(ref machNo, ref tryCount);
        }

        /// <summary>
        /// Short overload without tryCount; defaults it to 5 and copies machNo and dataStr back.
        /// </summary>
        public virtual string LoadMenuPrice_(ref short machNo, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadMenuPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slot layout is machNo, dataStr, tryCount; dataStr sits at index 1 here, not 2 as in
            // the dinner-price methods.
            object[] parameters = new object[] { machNo, dataStr, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadMenuPrice_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Index 1 is dataStr in this layout, so the copy-back indices differ from the
            // dinner-price methods.
            machNo = (short) parameters[0];
            dataStr = (string) parameters[1];
            return str;
        }

        /// <summary>
        /// Typed call; the caller's dataStr and tryCount may be rewritten by the control.
        /// </summary>
        public virtual string LoadMenuPrice_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadMenuPrice_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadMenuPrice_(ref machNo, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Supplies two defaults, delFlag 1 and tryCount 5, so the caller passes only machNo.
        /// </summary>
        public virtual string ReadTollRec_(ref short machNo)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadTollRec_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Both defaults are cast to byte so reflection can bind them to the ref byte delFlag
            // and tryCount parameters.
            object[] parameters = new object[] { machNo, (byte) 1, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("ReadTollRec_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Only machNo is copied back; whatever the control writes into delFlag and tryCount
            // stays in the discarded array.
            machNo = (short) parameters[0];
            return str;
        }

        /// <summary>
        /// Full overload; the caller chooses delFlag and tryCount and sees any values the control
        /// writes back.
        /// </summary>
        public virtual string ReadTollRec_(ref short machNo, ref byte delFlag, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadTollRec_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadTollRec_(ref machNo, ref delFlag, ref tryCount);
        }

        /// <summary>
        /// Same defaults as ReadTollRec_: delFlag 1, tryCount 5.
        /// </summary>
        public virtual string ReadTollRec2000_(ref short machNo)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadTollRec2000_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slots are machNo, delFlag, tryCount in that order.
            object[] parameters = new object[] { machNo, (byte) 1, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("ReadTollRec2000_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            return str;
        }

        /// <summary>
        /// Typed call with caller-supplied delFlag and tryCount.
        /// </summary>
        public virtual string ReadTollRec2000_(ref short machNo, ref byte delFlag, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadTollRec2000_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadTollRec2000_(ref machNo, ref delFlag, ref tryCount);
        }

        /// <summary>
        /// Same defaults again, delFlag 1 and tryCount 5, for the 2006 variant.
        /// </summary>
        public virtual string ReadTollRec2006_(ref short machNo)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadTollRec2006_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Three slots; only slot 0 is read afterwards.
            object[] parameters = new object[] { machNo, (byte) 1, (byte) 5 };
            string str = (string) typeof(znykt._znykt_).GetMethod("ReadTollRec2006_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            return str;
        }

        /// <summary>
        /// Direct call passing all three refs.
        /// </summary>
        public virtual string ReadTollRec2006_(ref short machNo, ref byte delFlag, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadTollRec2006_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadTollRec2006_(ref machNo, ref delFlag, ref tryCount);
        }

        /// <summary>
        /// Single overload; the control's return is passed on as object without conversion, and
        /// iCNoICType may be rewritten in place.
        /// </summary>
        public virtual object Short2Long(ref string iCNoICType)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("Short2Long", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Short2Long(ref iCNoICType);
        }

        /// <summary>
        /// Like Short2Long_, returns the control's object unchanged; the caller must cast it.
        /// </summary>
        public virtual object Long2Short(ref string trueICNo)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("Long2Short", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Long2Short(ref trueICNo);
        }

        /// <summary>
        /// Parameterless overload sends 0 as sBaudRate through reflection and ignores any value
        /// written back to slot 0.
        /// </summary>
        public virtual void SetBaudRate_()
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetBaudRate_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The byte cast lets reflection bind 0 to the ref byte parameter.
            object[] parameters = new object[] { (byte) 0 };
            typeof(znykt._znykt_).GetMethod("SetBaudRate_").Invoke((znykt._znykt_) this.ocx, parameters);
        }

        /// <summary>
        /// Typed call; the control may rewrite sBaudRate in the caller's variable.
        /// </summary>
        public virtual void SetBaudRate_(ref byte sBaudRate)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetBaudRate_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetBaudRate_(ref sBaudRate);
        }

        /// <summary>
        /// The control returns object; the string cast throws InvalidCastException if it is some
        /// other type.
        /// </summary>
        public virtual string GetBaudRate_()
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetBaudRate_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return (string) this.ocx.GetBaudRate_();
        }

        /// <summary>
        /// Short overload that fixes tryCount at 1 instead of 5; machNo, cmd and dataStr are copied
        /// back.
        /// </summary>
        public virtual string LoadLed2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLed2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // iLen is by value, so its slot at index 2 is passed but never read back; dataStr is
            // at index 3.
            object[] parameters = new object[] { machNo, cmd, iLen, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadLed2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Copy-back skips index 2 (iLen) and index 4 (tryCount).
            machNo = (short) parameters[0];
            cmd = (short) parameters[1];
            dataStr = (string) parameters[3];
            return str;
        }

        /// <summary>
        /// Typed call; iLen is passed by value while the other four go by reference.
        /// </summary>
        public virtual string LoadLed2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLed2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadLed2010znyktNoRet_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Same layout as LoadLed2010znyktNoRet_: default tryCount 1, iLen by value at index 2.
        /// </summary>
        public virtual string General2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("General2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Five slots: machNo, cmd, iLen, dataStr, then byte tryCount 1.
            object[] parameters = new object[] { machNo, cmd, iLen, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("General2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Reads slots 0, 1 and 3; slot 2 is the by-value iLen.
            machNo = (short) parameters[0];
            cmd = (short) parameters[1];
            dataStr = (string) parameters[3];
            return str;
        }

        /// <summary>
        /// Direct call with the caller's tryCount.
        /// </summary>
        public virtual string General2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("General2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.General2010znyktNoRet_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Default tryCount 1; copies machNo, cmd and dataStr back.
        /// </summary>
        public virtual string LoadByte2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadByte2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Layout matches the other five-slot NoRet calls.
            object[] parameters = new object[] { machNo, cmd, iLen, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadByte2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            cmd = (short) parameters[1];
            dataStr = (string) parameters[3];
            return str;
        }

        /// <summary>
        /// Typed call, iLen by value.
        /// </summary>
        public virtual string LoadByte2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadByte2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadByte2010znyktNoRet_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Same defaults and copy-back indices as LoadByte2010znyktNoRet_.
        /// </summary>
        public virtual string LoadByteNoX2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadByteNoX2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // tryCount 1 as a byte in slot 4.
            object[] parameters = new object[] { machNo, cmd, iLen, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadByteNoX2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            cmd = (short) parameters[1];
            dataStr = (string) parameters[3];
            return str;
        }

        /// <summary>
        /// Direct interface call.
        /// </summary>
        public virtual string LoadByteNoX2010znyktNoRet_(ref short machNo, ref short cmd, short iLen, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadByteNoX2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadByteNoX2010znyktNoRet_(ref machNo, ref cmd, iLen, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Adds cmd1, which shifts the layout: iLen moves to index 3, dataStr to 4 and the default
        /// tryCount of 1 to 5.
        /// </summary>
        public virtual string LoadLs2010znyktNoRet_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLs2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Six slots; a mismatch between this order and the copy-back indices would swap values
            // or throw on unboxing.
            object[] parameters = new object[] { machNo, cmd, cmd1, iLen, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadLs2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            // Reads indices 0, 1, 2 and 4, skipping iLen at 3 and tryCount at 5.
            machNo = (short) parameters[0];
            cmd = (short) parameters[1];
            cmd1 = (short) parameters[2];
            dataStr = (string) parameters[4];
            return str;
        }

        /// <summary>
        /// Typed call with cmd1 by reference and iLen by value.
        /// </summary>
        public virtual string LoadLs2010znyktNoRet_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLs2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadLs2010znyktNoRet_(ref machNo, ref cmd, ref cmd1, iLen, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Same six-slot layout as LoadLs2010znyktNoRet_, with tryCount defaulting to 1.
        /// </summary>
        public virtual string LoadLsNoX2010znyktNoRet_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLsNoX2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // iLen at index 3 is by value and is not read back.
            object[] parameters = new object[] { machNo, cmd, cmd1, iLen, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LoadLsNoX2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            // dataStr comes from index 4 in this layout.
            machNo = (short) parameters[0];
            cmd = (short) parameters[1];
            cmd1 = (short) parameters[2];
            dataStr = (string) parameters[4];
            return str;
        }

        /// <summary>
        /// Direct call passing the caller's tryCount.
        /// </summary>
        public virtual string LoadLsNoX2010znyktNoRet_(ref short machNo, ref short cmd, ref short cmd1, short iLen, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadLsNoX2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadLsNoX2010znyktNoRet_(ref machNo, ref cmd, ref cmd1, iLen, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// Only machNo from the caller; tryCount defaults to 1.
        /// </summary>
        public virtual string LskIn2010znyktNoRet_(ref short machNo)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LskIn2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Two slots: machNo and the byte tryCount.
            object[] parameters = new object[] { machNo, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LskIn2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            return str;
        }

        /// <summary>
        /// Typed call with both refs.
        /// </summary>
        public virtual string LskIn2010znyktNoRet_(ref short machNo, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LskIn2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LskIn2010znyktNoRet_(ref machNo, ref tryCount);
        }

        /// <summary>
        /// Default tryCount 1; copies machNo and dataStr back from slots 0 and 1.
        /// </summary>
        public virtual string LskOut2010znyktNoRet_(ref short machNo, ref string dataStr)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LskOut2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Three slots: machNo, dataStr, tryCount.
            object[] parameters = new object[] { machNo, dataStr, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("LskOut2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            dataStr = (string) parameters[1];
            return str;
        }

        /// <summary>
        /// Direct call; dataStr and tryCount can be rewritten in place.
        /// </summary>
        public virtual string LskOut2010znyktNoRet_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("LskOut2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LskOut2010znyktNoRet_(ref machNo, ref dataStr, ref tryCount);
        }

        /// <summary>
        /// machNo, dataStr and zhiling are all by value here, so nothing is copied back and the
        /// reflection result is returned directly; tryCount defaults to 1.
        /// </summary>
        public virtual string YkIn2010znyktNoRet_(short machNo, string dataStr, short zhiling)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("YkIn2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Four slots with the byte tryCount last; it is the only by-ref parameter of the
            // interface member.
            object[] parameters = new object[] { machNo, dataStr, zhiling, (byte) 1 };
            return (string) typeof(znykt._znykt_).GetMethod("YkIn2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
        }

        /// <summary>
        /// Only tryCount is by reference in this call; the other three arguments are copies.
        /// </summary>
        public virtual string YkIn2010znyktNoRet_(short machNo, string dataStr, short zhiling, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("YkIn2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.YkIn2010znyktNoRet_(machNo, dataStr, zhiling, ref tryCount);
        }

        /// <summary>
        /// machNo and dataStr are by reference but zhiling is not; tryCount defaults to 1.
        /// </summary>
        public virtual string YkOut2010znyktNoRet_(ref short machNo, ref string dataStr, short zhiling)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("YkOut2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slot 2 holds the by-value zhiling and slot 3 the default tryCount; neither is read
            // back.
            object[] parameters = new object[] { machNo, dataStr, zhiling, (byte) 1 };
            string str = (string) typeof(znykt._znykt_).GetMethod("YkOut2010znyktNoRet_").Invoke((znykt._znykt_) this.ocx, parameters);
            machNo = (short) parameters[0];
            dataStr = (string) parameters[1];
            return str;
        }

        /// <summary>
        /// Typed call; zhiling is passed by value, the rest by reference.
        /// </summary>
        public virtual string YkOut2010znyktNoRet_(ref short machNo, ref string dataStr, short zhiling, ref byte tryCount)
        {
            if (((znykt._znykt_) this.ocx) == null)
            {
                throw new AxHost.InvalidActiveXStateException("YkOut2010znyktNoRet_", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.YkOut2010znyktNoRet_(ref machNo, ref dataStr, zhiling, ref tryCount);
        }
    }
}
