/*
 * Wraps the COM interface reached through the ocx field so that a Windows Forms host can call each
 * of its string-returning commands, every one addressed by a machNo. Each command comes as a pair
 * of overloads. The longer overload passes every argument straight to the typed interface by
 * reference. The shorter one omits the trailing arguments, fills them with fixed values, calls the
 * same interface method through reflection, and copies the caller's by-reference arguments back
 * out of the argument array. Both overloads first check ocx and throw
 * AxHost.InvalidActiveXStateException while it is null, so calls only work once the hosted control
 * has its interface attached.
 */
namespace Axznykt
{
    using System;
    using System.Windows.Forms;
    
    
    public partial class Axznykt_ : System.Windows.Forms.AxHost
    {

        /// <summary>
        /// Short form of ReadID2010znykt_: machNo is taken by value and the second slot, which the
        /// other overload calls recallcounts, is fixed at 5. For example, machNo 2 becomes the call
        /// ReadID2010znykt_(2, 5) on the interface. Nothing is copied back, so any change the
        /// control makes to either argument is discarded.
        /// </summary>
        public virtual string ReadID2010znykt_(short machNo)
        {
            // The same null-ocx guard opens every method in this class. The exception carries the
            // method name and MethodInvoke, so callers can catch it to tell an unattached control
            // apart from a failed command.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadID2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Element order must match the interface signature exactly, and the element types must
            // match as well. machNo stays boxed as a short and the literal is cast to byte,
            // because reflection does not widen a boxed int to a byte parameter and would throw an
            // ArgumentException instead.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            // The method is looked up on the interface type rather than on the runtime type of
            // ocx. Invoking an interface MethodInfo on an object that implements the interface is
            // valid, and any failure in that call reaches the caller wrapped in
            // TargetInvocationException rather than as the bare exception.
            System.Type typeFromComObject = typeof(znykt._znykt_);
            // GetMethod by name alone works only while the interface declares a single method with
            // this name. A second overload on the interface would make the lookup ambiguous.
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadID2010znykt_");
            // Invoke returns object, and the cast passes a null return through as null. Any
            // by-reference outputs from the control are written back into paramsArray, not into
            // local variables.
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadID2010znykt_. It calls the typed interface directly, so recallcounts
        /// travels by reference and exceptions from the control surface unwrapped.
        /// </summary>
        public virtual string ReadID2010znykt_(short machNo, ref byte recallcounts)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadID2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Because recallcounts is passed by reference, whatever value the control leaves in it
            // is what the caller sees after the call returns.
            string retVal = this.ocx.ReadID2010znykt_(machNo, ref recallcounts);
            return retVal;
        }

        /// <summary>
        /// Short form of WriteCard_. It adds a tryCount of 5 and hands machNo, blockNo and dataStr
        /// back to the caller afterwards. For example, machNo 1, blockNo 4 and dataStr "AB" are
        /// sent as (1, 4, "AB", 5).
        /// </summary>
        public virtual string WriteCard_(ref short machNo, ref byte blockNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Boxed copies of the ref parameters go into the array. Reflection updates the array
            // slots, not the caller's variables, which is why the three assignments after the call
            // are needed.
            object[] paramsArray = new object[] {
                    machNo,
                    blockNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("WriteCard_");
            // If the control throws, the copy-back lines below never run, so the caller's ref
            // arguments keep the values they had before the call.
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            // Each unboxing cast requires the slot to still hold the exact boxed type that was put
            // in, a short here and a byte and a string in the next two slots. Slot 3, the fixed
            // tryCount, is not copied anywhere.
            machNo = ((short)(paramsArray[0]));
            blockNo = ((byte)(paramsArray[1]));
            dataStr = ((string)(paramsArray[2]));
            return retVal;
        }

        /// <summary>
        /// Full form of WriteCard_. All four arguments, tryCount included, are passed by reference
        /// to the interface, so the caller controls the count and sees any value the control writes
        /// into it.
        /// </summary>
        public virtual string WriteCard_(ref short machNo, ref byte blockNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A direct interface call, so no argument array or copy-back is involved. The ref
            // arguments are updated in place by the marshaller.
            string retVal = this.ocx.WriteCard_(ref machNo, ref blockNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of WriteCard2002_. It follows the same steps as the short WriteCard_, with
        /// the only difference being the interface method name given to GetMethod.
        /// </summary>
        public virtual string WriteCard2002_(ref short machNo, ref byte blockNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The argument order is machNo, blockNo, dataStr, then the fixed byte 5 in the
            // tryCount position. Reordering these slots would silently misassign the copy-back
            // indices below.
            object[] paramsArray = new object[] {
                    machNo,
                    blockNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("WriteCard2002_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            // These lines copy slots 0 to 2 back into the caller's variables. Their indices must
            // stay aligned with the array built above.
            machNo = ((short)(paramsArray[0]));
            blockNo = ((byte)(paramsArray[1]));
            dataStr = ((string)(paramsArray[2]));
            return retVal;
        }

        /// <summary>
        /// Full form of WriteCard2002_. It passes all four arguments by reference, including the
        /// caller's own tryCount.
        /// </summary>
        public virtual string WriteCard2002_(ref short machNo, ref byte blockNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.WriteCard2002_(ref machNo, ref blockNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of WriteCard2002SE_. The three caller arguments go out with a tryCount of 5,
        /// and the three caller values are restored from the array afterwards.
        /// </summary>
        public virtual string WriteCard2002SE_(ref short machNo, ref byte blockNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This array has the same four-slot layout as the other write commands. Since these
            // methods are virtual, overriding the four-argument overload does not affect this one,
            // because it never calls that overload.
            object[] paramsArray = new object[] {
                    machNo,
                    blockNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("WriteCard2002SE_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            blockNo = ((byte)(paramsArray[1]));
            dataStr = ((string)(paramsArray[2]));
            return retVal;
        }

        /// <summary>
        /// Full form of WriteCard2002SE_. It is a direct by-reference call to the interface.
        /// </summary>
        public virtual string WriteCard2002SE_(ref short machNo, ref byte blockNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.WriteCard2002SE_(ref machNo, ref blockNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of WriteCard2010znykt_. It sends (machNo, blockNo, dataStr, 5) through
        /// reflection and copies the first three slots back to the caller.
        /// </summary>
        public virtual string WriteCard2010znykt_(ref short machNo, ref byte blockNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // String slots are boxed by reference, so if the control replaces dataStr, slot 2
            // holds the new string after Invoke returns.
            object[] paramsArray = new object[] {
                    machNo,
                    blockNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("WriteCard2010znykt_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            blockNo = ((byte)(paramsArray[1]));
            dataStr = ((string)(paramsArray[2]));
            return retVal;
        }

        /// <summary>
        /// Full form of WriteCard2010znykt_. Every argument is a ref, so no copying is needed.
        /// </summary>
        public virtual string WriteCard2010znykt_(ref short machNo, ref byte blockNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCard2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.WriteCard2010znykt_(ref machNo, ref blockNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec_. The array holds only machNo and a tryCount of 5, so the
        /// result arrives solely through the returned string. For example, machNo 3 is sent as
        /// ReadParkRec_(3, 5).
        /// </summary>
        public virtual string ReadParkRec_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is the two-slot layout used by the read commands: slot 0 is machNo and slot 1
            // is the fixed byte.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            // Only machNo is copied back. Whatever the control leaves in the tryCount slot is
            // dropped along with the array.
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec_. The caller supplies tryCount by reference.
        /// </summary>
        public virtual string ReadParkRec_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The interface call returns its string directly. Unlike the reflective path, no cast
            // from object is involved.
            string retVal = this.ocx.ReadParkRec_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec2002SE_. It uses the two-slot read pattern, with a tryCount of
        /// 5 and machNo written back.
        /// </summary>
        public virtual string ReadParkRec2002SE_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec2002SE_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec2002SE_. It is a direct by-reference call.
        /// </summary>
        public virtual string ReadParkRec2002SE_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkRec2002SE_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec2010znykto_. The name differs from ReadParkRec2010znykt_ by one
        /// letter, and GetMethod matches names exactly, so the two calls reach different interface
        /// methods.
        /// </summary>
        public virtual string ReadParkRec2010znykto_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2010znykto_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec2010znykto_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec2010znykto_. It passes machNo and tryCount by reference.
        /// </summary>
        public virtual string ReadParkRec2010znykto_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2010znykto_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkRec2010znykto_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec2002SE2_. It sends machNo with a tryCount of 5 and copies
        /// machNo back.
        /// </summary>
        public virtual string ReadParkRec2002SE2_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002SE2_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec2002SE2_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec2002SE2_. It is a direct call with both arguments by reference.
        /// </summary>
        public virtual string ReadParkRec2002SE2_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002SE2_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkRec2002SE2_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec2010znykt_. It uses the same two-slot reflective read as the
        /// other ReadParkRec variants.
        /// </summary>
        public virtual string ReadParkRec2010znykt_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec2010znykt_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec2010znykt_. The caller's tryCount goes straight to the
        /// interface.
        /// </summary>
        public virtual string ReadParkRec2010znykt_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkRec2010znykt_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec2002Ticket_. It is the only read here with a three-slot array,
        /// because the interface takes an extra short, iDelFlag, between machNo and tryCount. The
        /// short form fixes iDelFlag at 0 and tryCount at 5, so machNo 7 becomes
        /// ReadParkRec2002Ticket_(7, 0, 5).
        /// </summary>
        public virtual string ReadParkRec2002Ticket_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002Ticket_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The 0 must be boxed as a short to match the iDelFlag parameter's type. Only slot 0
            // is read back afterwards, so any value the control writes to iDelFlag is lost.
            object[] paramsArray = new object[] {
                    machNo,
                    ((short)(0)),
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec2002Ticket_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            // Only machNo is restored. A caller who needs a different iDelFlag, or needs the value
            // the control leaves in it, must use the three-argument overload.
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec2002Ticket_. machNo, iDelFlag and tryCount all pass by
        /// reference.
        /// </summary>
        public virtual string ReadParkRec2002Ticket_(ref short machNo, ref short iDelFlag, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002Ticket_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkRec2002Ticket_(ref machNo, ref iDelFlag, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkRec2002SE1_. It uses the two-slot read pattern with a tryCount of
        /// 5.
        /// </summary>
        public virtual string ReadParkRec2002SE1_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002SE1_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkRec2002SE1_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkRec2002SE1_. It is a direct by-reference call.
        /// </summary>
        public virtual string ReadParkRec2002SE1_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkRec2002SE1_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkRec2002SE1_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of PreLoadCar_. This is the two-argument send pattern: machNo and dataStr
        /// plus a tryCount of 5, with both caller values restored afterwards. For example, machNo 1
        /// and dataStr "X" are sent as (1, "X", 5).
        /// </summary>
        public virtual string PreLoadCar_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The layout is machNo in slot 0, dataStr in slot 1 and the fixed byte in slot 2. The
            // copy-back below reads slots 0 and 1 only.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("PreLoadCar_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // dataStr is restored from slot 1, so the caller sees any string the control writes
            // back. A null dataStr passes through the array and comes back as null.
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of PreLoadCar_. It passes machNo, dataStr and tryCount by reference.
        /// </summary>
        public virtual string PreLoadCar_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.PreLoadCar_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of PreLoadCar2002SE_. It follows the same machNo, dataStr and fixed-tryCount
        /// sequence as the short PreLoadCar_.
        /// </summary>
        public virtual string PreLoadCar2002SE_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("PreLoadCar2002SE_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of PreLoadCar2002SE_. It is a direct interface call.
        /// </summary>
        public virtual string PreLoadCar2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.PreLoadCar2002SE_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of PreLoadCar2010znykto_. The name ending znykto_ is distinct from
        /// PreLoadCar2010znykt_ further down, and each overload pair stays bound to its own name.
        /// </summary>
        public virtual string PreLoadCar2010znykto_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2010znykto_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("PreLoadCar2010znykto_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of PreLoadCar2010znykto_. All three arguments are passed by reference.
        /// </summary>
        public virtual string PreLoadCar2010znykto_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2010znykto_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.PreLoadCar2010znykto_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of PreLoadCar2002SE2_. It uses the two-argument send pattern with a tryCount
        /// of 5.
        /// </summary>
        public virtual string PreLoadCar2002SE2_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2002SE2_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("PreLoadCar2002SE2_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of PreLoadCar2002SE2_. It is a direct by-reference call.
        /// </summary>
        public virtual string PreLoadCar2002SE2_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2002SE2_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.PreLoadCar2002SE2_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of PreLoadCar2010znykt_. It sends machNo, dataStr and 5, then restores machNo
        /// and dataStr.
        /// </summary>
        public virtual string PreLoadCar2010znykt_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("PreLoadCar2010znykt_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of PreLoadCar2010znykt_. The caller controls tryCount.
        /// </summary>
        public virtual string PreLoadCar2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PreLoadCar2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.PreLoadCar2010znykt_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LoadPassword2002_. It uses the two-argument send pattern, and dataStr is
        /// copied back from slot 1 after the call.
        /// </summary>
        public virtual string LoadPassword2002_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadPassword2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LoadPassword2002_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of LoadPassword2002_. It passes machNo, dataStr and tryCount by reference.
        /// </summary>
        public virtual string LoadPassword2002_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadPassword2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LoadPassword2002_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LoadParkNumber2002_. It sends machNo and dataStr with a tryCount of 5 and
        /// copies both back.
        /// </summary>
        public virtual string LoadParkNumber2002_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadParkNumber2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LoadParkNumber2002_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of LoadParkNumber2002_. It is a direct by-reference call.
        /// </summary>
        public virtual string LoadParkNumber2002_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadParkNumber2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LoadParkNumber2002_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of ReadParkNumber2002_. It uses the two-slot read pattern: machNo plus a
        /// tryCount of 5, with only machNo restored.
        /// </summary>
        public virtual string ReadParkNumber2002_(ref short machNo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkNumber2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("ReadParkNumber2002_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            return retVal;
        }

        /// <summary>
        /// Full form of ReadParkNumber2002_. Both arguments pass by reference.
        /// </summary>
        public virtual string ReadParkNumber2002_(ref short machNo, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadParkNumber2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadParkNumber2002_(ref machNo, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LedShow_. It sends machNo and dataStr with a tryCount of 5 through
        /// reflection.
        /// </summary>
        public virtual string LedShow_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShow_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LedShow_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of LedShow_. It is a direct call with all three arguments by reference.
        /// </summary>
        public virtual string LedShow_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShow_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LedShow_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LedShow2002SE_. It follows the same two-argument send pattern as the short
        /// LedShow_.
        /// </summary>
        public virtual string LedShow2002SE_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShow2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LedShow2002SE_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of LedShow2002SE_. The caller supplies tryCount.
        /// </summary>
        public virtual string LedShow2002SE_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShow2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LedShow2002SE_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LedShow2010znykt_. It sends machNo, dataStr and 5, then copies slots 0 and
        /// 1 back.
        /// </summary>
        public virtual string LedShow2010znykt_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShow2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LedShow2010znykt_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of LedShow2010znykt_. It is a direct by-reference call.
        /// </summary>
        public virtual string LedShow2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShow2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LedShow2010znykt_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LedShowAll_. The interface takes five arguments, and this overload
        /// supplies the last two itself: an empty dataStr and a tryCount of 5. For example, machNo
        /// 2, cmd 10 and cmdLen 3 are sent as (2, 10, 3, "", 5).
        /// </summary>
        public virtual string LedShowAll_(ref short machNo, ref byte cmd, ref byte cmdLen)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShowAll_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slot 3 holds the empty string for dataStr and slot 4 holds the fixed byte. The
            // caller cannot pass a dataStr through this overload.
            object[] paramsArray = new object[] {
                    machNo,
                    cmd,
                    cmdLen,
                    "",
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LedShowAll_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            // Slots 0 to 2 are restored to the caller. Any string the control writes into slot 3
            // is discarded with the array.
            machNo = ((short)(paramsArray[0]));
            cmd = ((byte)(paramsArray[1]));
            cmdLen = ((byte)(paramsArray[2]));
            return retVal;
        }

        /// <summary>
        /// Full form of LedShowAll_. All five arguments, dataStr and tryCount included, pass by
        /// reference.
        /// </summary>
        public virtual string LedShowAll_(ref short machNo, ref byte cmd, ref byte cmdLen, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShowAll_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Because dataStr is a ref parameter here, the caller receives any string the control
            // places in it. The short overload has no way to expose that value.
            string retVal = this.ocx.LedShowAll_(ref machNo, ref cmd, ref cmdLen, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of LedShowAll2002SE_. It builds the same five-slot array as the short
        /// LedShowAll_, with an empty dataStr and a tryCount of 5, and restores machNo, cmd and
        /// cmdLen.
        /// </summary>
        public virtual string LedShowAll2002SE_(ref short machNo, ref byte cmd, ref byte cmdLen)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShowAll2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    cmd,
                    cmdLen,
                    "",
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("LedShowAll2002SE_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            cmd = ((byte)(paramsArray[1]));
            cmdLen = ((byte)(paramsArray[2]));
            return retVal;
        }

        /// <summary>
        /// Full form of LedShowAll2002SE_. It is a direct call passing all five arguments by
        /// reference.
        /// </summary>
        public virtual string LedShowAll2002SE_(ref short machNo, ref byte cmd, ref byte cmdLen, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LedShowAll2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LedShowAll2002SE_(ref machNo, ref cmd, ref cmdLen, ref dataStr, ref tryCount);
            return retVal;
        }

        /// <summary>
        /// Short form of DispDateTime_. It sends machNo and dataStr with a tryCount of 5 and copies
        /// both back. The content and format of dataStr are left to the caller and are not checked
        /// here.
        /// </summary>
        public virtual string DispDateTime_(ref short machNo, ref string dataStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DispDateTime_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type typeFromComObject = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methodInfo = typeFromComObject.GetMethod("DispDateTime_");
            string retVal = ((string)(methodInfo.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return retVal;
        }

        /// <summary>
        /// Full form of DispDateTime_. It passes machNo, dataStr and tryCount by reference straight
        /// to the interface.
        /// </summary>
        public virtual string DispDateTime_(ref short machNo, ref string dataStr, ref byte tryCount)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DispDateTime_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.DispDateTime_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }
    }
}
