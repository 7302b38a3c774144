/*
 * Exposes a Windows Forms host control whose methods forward calls to the ActiveX object held in
 * ocx and hand back the string that object returns. Every member first checks ocx and throws
 * InvalidActiveXStateException, carrying its own name, when there is no object to call. Most
 * operations come as a pair. The overload taking machNo and tryCount passes both by reference
 * straight to ocx. The overload taking only machNo supplies a tryCount of 5, calls the same-named
 * member of the znykt._znykt_ interface through reflection, and copies the possibly updated machNo
 * back to the caller afterwards. Nothing is stored between calls except what ocx holds.
 */
namespace Axznykt {


    public partial class Axznykt_ : System.Windows.Forms.AxHost {
        /// <summary>
        /// Reflective form with a default count. machNo is boxed into slot 0 of a two-element array
        /// and the byte 5 into slot 1. The array goes to MethodInfo.Invoke, which writes
        /// by-reference results back into it, and slot 0 is then unboxed into machNo. Example:
        /// called with machNo 3, the array starts as {3, 5}. If the object sets its machNo
        /// parameter to 4, slot 0 holds 4 and the caller's variable becomes 4.
        /// </summary>
        public virtual string NoDayCountInOut2002SE_(ref short machNo) {
            // Guard repeated in every member: with no underlying object the call fails here,
            // before any argument is read, and machNo keeps the caller's value.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            // The cast keeps the boxed value a byte, matching the type of the tryCount parameter
            // that the two-argument overload passes as ref byte.
            paramsArray[1] = ((byte)(5));
            // temp1 refers to the same array object as paramsArray, so whatever Invoke writes into
            // it is what gets read back after the call.
            object[] temp1 = paramsArray;
            // The method is looked up on the interface type, not on the runtime type of ocx, so
            // only the interface's declared members can be found.
            System.Type ocxType = typeof(znykt._znykt_);
            // The name literal must match the interface member exactly. The lookup is repeated on
            // every call rather than kept in a field.
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoDayCountInOut2002SE_");
            // Exceptions thrown by the invoked member reach the caller wrapped in
            // TargetInvocationException, because they come through MethodInfo.Invoke. The
            // two-argument overload calls the interface directly, so its exceptions are not
            // wrapped. A null result stays null through the string cast.
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            // Runs only when Invoke returns normally. Slot 1, which holds whatever came back for
            // tryCount, is never read, so the caller cannot see any change the object makes to it.
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct form: both arguments go by reference, so any value the object writes to machNo or
        /// tryCount lands in the caller's variables. No default is supplied; the caller picks
        /// tryCount.
        /// </summary>
        public virtual string NoDayCountInOut2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Bound at compile time to the declared type of ocx. A member removed from that type
            // breaks the build, whereas the string lookup in the one-argument overload would only
            // fail when called.
            string returnValue = this.ocx.NoDayCountInOut2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Same steps as the one-argument NoDayCountInOut2002SE_, aimed at
        /// NoDayCountInOut2010znykt_. The name appears in both the exception and the lookup, and
        /// the two must change together.
        /// </summary>
        public virtual string NoDayCountInOut2010znykt_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoDayCountInOut2010znykt_");
            // Invoke receives ocx as the target, so the call runs against the same object the null
            // check above inspected.
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Passes the caller's machNo and tryCount unchanged to NoDayCountInOut2010znykt_ and
        /// returns its string without inspecting it.
        /// </summary>
        public virtual string NoDayCountInOut2010znykt_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoDayCountInOut2010znykt_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Reflective path for NoDayCountOut_. Since GetMethod runs on each call, a loop of calls
        /// repeats the lookup every time.
        /// </summary>
        public virtual string NoDayCountOut_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoDayCountOut_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// For NoDayCountOut_, this overload is the only way to use a count other than 5, and the
        /// only way to see what the object writes back to tryCount.
        /// </summary>
        public virtual string NoDayCountOut_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDayCountOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoDayCountOut_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// NoIn_ with tryCount fixed at 5. The updated machNo reaches the caller only through the
        /// ref argument, so the caller must pass the variable it wants updated.
        /// </summary>
        public virtual string NoIn_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoIn_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Both parameters are ref, so callers must pass assignable variables; a literal count has
        /// to be stored in a local before the call.
        /// </summary>
        public virtual string NoIn_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoIn_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Unboxing slot 0 as short succeeds because reflection stores a by-reference argument back
        /// into the array with the parameter's own type, which is short here.
        /// </summary>
        public virtual string NoIn2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoIn2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Catches nothing: a failure raised by NoIn2002SE_ propagates from this call straight to
        /// the caller.
        /// </summary>
        public virtual string NoIn2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoIn2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoIn2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Declared virtual like every member here, so a derived control can override this overload
        /// alone. It does not call the two-argument NoIn2010znykt_, so overriding that one leaves
        /// this path unchanged.
        /// </summary>
        public virtual string NoIn2010znykt_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoIn2010znykt_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Two-argument NoIn2010znykt_; the returned string is exactly what the object returns,
        /// with no check or conversion.
        /// </summary>
        public virtual string NoIn2010znykt_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoIn2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoIn2010znykt_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Example for NoOut_: machNo 12 gives the array {12, 5}. If the object leaves machNo
        /// alone, slot 0 still holds 12 and the caller's variable is reassigned that same value.
        /// </summary>
        public virtual string NoOut_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoOut_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Called with tryCount 5, this sends the same values as the one-argument NoOut_. It
        /// differs only in binding, exception wrapping and the write-back of tryCount.
        /// </summary>
        public virtual string NoOut_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoOut_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// When ocx is null, the exception names NoOut2002SE_ and marks the attempt as a method
        /// invocation, so the caller can see which member failed.
        /// </summary>
        public virtual string NoOut2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoOut2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Forwards NoOut2002SE_ and returns its string as given, including null.
        /// </summary>
        public virtual string NoOut2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoOut2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// If Invoke throws, the copy-back to machNo is skipped, so the caller's variable keeps the
        /// value it had before the call.
        /// </summary>
        public virtual string NoOut2010znykt_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoOut2010znykt_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// NoOut2010znykt_ with both arguments by reference. Use this overload when the caller
        /// needs the tryCount value the object reports back.
        /// </summary>
        public virtual string NoOut2010znykt_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoOut2010znykt_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// The argument array is created fresh on each call, so separate calls never share argument
        /// storage; only ocx is shared between them.
        /// </summary>
        public virtual string InvalidCardIn_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("InvalidCardIn_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// No range check is made on machNo or tryCount before forwarding, so any short or byte,
        /// including zero or a negative machNo, reaches InvalidCardIn_ as given.
        /// </summary>
        public virtual string InvalidCardIn_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardIn_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.InvalidCardIn_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Reflective wrapper bound to InvalidCardInOut2002SE_. Only machNo is reported back, by
        /// reassigning it from slot 0 after the call.
        /// </summary>
        public virtual string InvalidCardInOut2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("InvalidCardInOut2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct InvalidCardInOut2002SE_: changes the object makes to either ref argument are
        /// visible to the caller as soon as the call returns.
        /// </summary>
        public virtual string InvalidCardInOut2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardInOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.InvalidCardInOut2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// The member name carries the 2010znykt_ suffix, while typeof still names znykt._znykt_,
        /// the one interface every reflective overload here searches.
        /// </summary>
        public virtual string InvalidCardInOut2010znykt_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("InvalidCardInOut2010znykt_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// With ocx present, any failure inside InvalidCardInOut2010znykt_ surfaces from the
        /// forwarding call below rather than from the guard.
        /// </summary>
        public virtual string InvalidCardInOut2010znykt_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardInOut2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.InvalidCardInOut2010znykt_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// With tryCount fixed at 5, the only input the caller controls for InvalidCardOut_ is
        /// machNo. Slot 1's value after the call is dropped along with the array.
        /// </summary>
        public virtual string InvalidCardOut_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("InvalidCardOut_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Caller-supplied tryCount for InvalidCardOut_. Choose this overload for any count other
        /// than 5.
        /// </summary>
        public virtual string InvalidCardOut_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvalidCardOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.InvalidCardOut_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Reflective form for LskIllegalOut_. The lookup and the exception message use identical
        /// literals, so a text search for the name finds both.
        /// </summary>
        public virtual string LskIllegalOut_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIllegalOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("LskIllegalOut_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Binding through the declared type of ocx means a change to the LskIllegalOut_ signature
        /// shows up as a build error at this call.
        /// </summary>
        public virtual string LskIllegalOut_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LskIllegalOut_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.LskIllegalOut_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// NoDisp_ follows the usual sequence: null check, build {machNo, 5}, invoke by name, copy
        /// slot 0 back to machNo, return the string.
        /// </summary>
        public virtual string NoDisp_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDisp_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoDisp_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// NoDisp_ with both arguments supplied: nothing is defaulted or copied, and the ref
        /// parameters flow straight through.
        /// </summary>
        public virtual string NoDisp_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoDisp_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoDisp_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// The result is cast from object to string after the object has already run. A non-string
        /// result would throw InvalidCastException, with the call's effects already done.
        /// </summary>
        public virtual string PleaseReadManageCard_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PleaseReadManageCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("PleaseReadManageCard_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// ocx is read once for the check and again for the call. No other state is touched, so the
        /// overload adds nothing beyond forwarding PleaseReadManageCard_.
        /// </summary>
        public virtual string PleaseReadManageCard_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PleaseReadManageCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.PleaseReadManageCard_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Arguments reach NotValidManageCard_ by position in the array: machNo must sit in slot 0
        /// and tryCount in slot 1 to line up with the parameter order.
        /// </summary>
        public virtual string NotValidManageCard_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NotValidManageCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NotValidManageCard_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Forwards NotValidManageCard_ with the caller's count; the result is returned untouched.
        /// </summary>
        public virtual string NotValidManageCard_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NotValidManageCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NotValidManageCard_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Example for HaveNoCard2002SE_: machNo 0 gives {0, 5}. Whatever the object leaves in slot
        /// 0 becomes the caller's machNo, and slot 1 is ignored.
        /// </summary>
        public virtual string HaveNoCard2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HaveNoCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("HaveNoCard2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct HaveNoCard2002SE_ call, for callers that need a count other than the reflective
        /// overload's 5.
        /// </summary>
        public virtual string HaveNoCard2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HaveNoCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.HaveNoCard2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// ReadCardValid2002SE_ through reflection. Any exception from the object arrives as
        /// TargetInvocationException, so callers catching specific errors must check its
        /// InnerException.
        /// </summary>
        public virtual string ReadCardValid2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCardValid2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("ReadCardValid2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Two-argument ReadCardValid2002SE_; exceptions from the object propagate without the
        /// reflection wrapper.
        /// </summary>
        public virtual string ReadCardValid2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCardValid2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ReadCardValid2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Same pattern for HandInCard2002SE_. machNo is written back even when the object did not
        /// change it, so a property setter passed by ref is not possible here; a variable or field
        /// is needed.
        /// </summary>
        public virtual string HandInCard2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HandInCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("HandInCard2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Forwards HandInCard2002SE_; ref semantics let the object update both caller variables.
        /// </summary>
        public virtual string HandInCard2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HandInCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.HandInCard2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Reflective ForbidReadCard2002SE_. Changing the default count means editing the literal 5
        /// in this overload specifically, since each overload carries its own copy.
        /// </summary>
        public virtual string ForbidReadCard2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForbidReadCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("ForbidReadCard2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct ForbidReadCard2002SE_ with caller-chosen tryCount.
        /// </summary>
        public virtual string ForbidReadCard2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForbidReadCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ForbidReadCard2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// ForbidReadCard2010znykt_ pairs with ForbidReadCard2002SE_ above. Each resolves its own
        /// member name, and neither calls the other.
        /// </summary>
        public virtual string ForbidReadCard2010znykt_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForbidReadCard2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("ForbidReadCard2010znykt_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct ForbidReadCard2010znykt_: the same null check, then a single forwarding call.
        /// </summary>
        public virtual string ForbidReadCard2010znykt_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ForbidReadCard2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ForbidReadCard2010znykt_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// NoHandInFee2002SE_ with the default count. The returned string is produced entirely by
        /// the object; this wrapper only moves arguments in and machNo back out.
        /// </summary>
        public virtual string NoHandInFee2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoHandInFee2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoHandInFee2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Forwards NoHandInFee2002SE_ with both ref arguments.
        /// </summary>
        public virtual string NoHandInFee2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoHandInFee2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoHandInFee2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// For NoTimeOut2002SE_, a caller that passes machNo 7 and gets 7 back cannot tell whether
        /// the object left slot 0 alone or rewrote it with the same number.
        /// </summary>
        public virtual string NoTimeOut2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoTimeOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("NoTimeOut2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct NoTimeOut2002SE_; the caller's tryCount may come back changed.
        /// </summary>
        public virtual string NoTimeOut2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoTimeOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.NoTimeOut2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// TimeOut2002SE_ and NoTimeOut2002SE_ resolve separate interface members by name and share
        /// nothing but ocx.
        /// </summary>
        public virtual string TimeOut2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("TimeOut2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Two-argument TimeOut2002SE_, bound at compile time.
        /// </summary>
        public virtual string TimeOut2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.TimeOut2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Reflective ReadCardPosInValid2002SE_. The exact spelling of the literal, including
        /// letter case, must match the interface member for GetMethod to find it.
        /// </summary>
        public virtual string ReadCardPosInValid2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCardPosInValid2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("ReadCardPosInValid2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Forwards ReadCardPosInValid2002SE_ with both arguments by reference.
        /// </summary>
        public virtual string ReadCardPosInValid2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCardPosInValid2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ReadCardPosInValid2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// CarPosFull2002SE_ through reflection with count 5. The caller's machNo is reassigned
        /// only after the object returns.
        /// </summary>
        public virtual string CarPosFull2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CarPosFull2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("CarPosFull2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct CarPosFull2002SE_; the result string is returned unchanged.
        /// </summary>
        public virtual string CarPosFull2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CarPosFull2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.CarPosFull2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// CardCarNoMatch2002SE_ with the default count. Like every reflective overload here, it
        /// depends on the interface keeping the (short, byte) parameter order.
        /// </summary>
        public virtual string CardCarNoMatch2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CardCarNoMatch2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("CardCarNoMatch2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct CardCarNoMatch2002SE_ with the caller's count.
        /// </summary>
        public virtual string CardCarNoMatch2002SE_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CardCarNoMatch2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.CardCarNoMatch2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
        
        /// <summary>
        /// Reflective InBrakeBreak2002SE_ with tryCount 5. Callers get back the string and the
        /// updated machNo; the count written back by the object is not returned.
        /// </summary>
        public virtual string InBrakeBreak2002SE_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InBrakeBreak2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] temp1 = paramsArray;
            System.Type ocxType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo invokee = ocxType.GetMethod("InBrakeBreak2002SE_");
            string returnValue = ((string)(invokee.Invoke(this.ocx, temp1)));
            machNo = ((short)(temp1[0]));
            return returnValue;
        }
    }
}
