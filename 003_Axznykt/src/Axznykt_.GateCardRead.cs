/*
 * Exposes methods of the ActiveX control reached through the znykt._znykt_ interface to Windows
 * Forms code, as part of an AxHost wrapper class. Each method checks the ocx field, which
 * AttachInterfaces fills, and throws InvalidActiveXStateException when it is null. It then
 * forwards its arguments to the control method of the same name and returns the control's string.
 * Most names come in pairs: the overload taking tryCount calls the interface directly, while the
 * shorter one builds an object array ending in the byte 5, calls through reflection and copies
 * selected ref values back. CreateSink, DetachSink and AttachInterfaces swallow every exception.
 */
#pragma warning disable 1591

namespace Axznykt {
    
    
    public partial class Axznykt_ : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// All four arguments go to the interface by reference, so whatever the control writes into
        /// machNo, seqNo, dataStr or tryCount is visible to the caller once the call returns.
        /// </summary>
        public virtual string LoadOptInfo2004_(ref short machNo, ref short seqNo, ref string dataStr, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadOptInfo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LoadOptInfo2004_(ref machNo, ref seqNo, ref dataStr, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Reflection form: the array is {machNo, flag, (byte)5}. MethodInfo.Invoke writes
        /// by-reference results back into that same array, which is why slots 0 and 1 are read
        /// afterwards. The third slot is discarded, so the caller never sees what the control left
        /// there. Example: machNo 3 and flag 1 go in as {3, 1, 5}; if the control leaves slot 1 as
        /// 0, flag becomes 0.
        /// </summary>
        public virtual string OpenEtc_(ref short machNo, ref byte flag) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = flag;
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            // The lookup is by name on the interface type, and the array length and element types
            // must match that method's parameter list for Invoke to bind the arguments.
            System.Reflection.MethodInfo methInfo = targ.GetMethod("OpenEtc_");
            // Exceptions raised by the control arrive here wrapped in TargetInvocationException,
            // whereas the direct-call overloads let them propagate unwrapped. The cast requires
            // the call to return a string or null.
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            // Unboxing with (short) only works while slot 0 still holds a boxed short after the
            // call; any other boxed type there throws InvalidCastException.
            machNo = ((short)(paramsArrayRet[0]));
            flag = ((byte)(paramsArrayRet[1]));
            return retVal;
        }
        
        /// <summary>
        /// Direct call with every argument by reference; the caller picks tryCount instead of the
        /// fixed 5 used by the overload above, and the control can update it.
        /// </summary>
        public virtual string OpenEtc_(ref short machNo, ref byte flag, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.OpenEtc_(ref machNo, ref flag, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// These arguments are by value, so nothing is copied back from the array. The four slots
        /// are machNo, para1, para2 and the byte 5 in the position the longer overload calls
        /// tryCount.
        /// </summary>
        public virtual string OpenEtc2002SE_(short machNo, byte para1, byte para2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[4];
            paramsArray[0] = machNo;
            paramsArray[1] = para1;
            paramsArray[2] = para2;
            paramsArray[3] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("OpenEtc2002SE_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            return retVal;
        }
        
        /// <summary>
        /// Only tryCount is passed by reference, so it is the only value besides the return string
        /// that the control can hand back.
        /// </summary>
        public virtual string OpenEtc2002SE_(short machNo, byte para1, byte para2, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.OpenEtc2002SE_(machNo, para1, para2, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Six slots: {machNo, para1, para2, ltmp1, ltmp2, (byte)5}. ltmp1 and ltmp2 stay boxed as
        /// int and the trailing literal is cast to byte because each slot's type must fit the
        /// interface parameter at that position. No copy-back is needed because every argument is
        /// by value.
        /// </summary>
        public virtual string OpenEtc2010znyktB_(short machNo, byte para1, byte para2, int ltmp1, int ltmp2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc2010znyktB_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[6];
            paramsArray[0] = machNo;
            paramsArray[1] = para1;
            paramsArray[2] = para2;
            paramsArray[3] = ltmp1;
            paramsArray[4] = ltmp2;
            paramsArray[5] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("OpenEtc2010znyktB_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            return retVal;
        }
        
        /// <summary>
        /// Same six values as the overload above, with the caller's tryCount in place of 5, passed
        /// by reference.
        /// </summary>
        public virtual string OpenEtc2010znyktB_(short machNo, byte para1, byte para2, int ltmp1, int ltmp2, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc2010znyktB_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.OpenEtc2010znyktB_(machNo, para1, para2, ltmp1, ltmp2, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Same layout as the short OpenEtc2002SE_ overload: three by-value arguments plus a
        /// trailing 5, and nothing read back after Invoke.
        /// </summary>
        public virtual string OpenEtc2010znykt_(short machNo, byte para1, byte para2) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[4];
            paramsArray[0] = machNo;
            paramsArray[1] = para1;
            paramsArray[2] = para2;
            paramsArray[3] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("OpenEtc2010znykt_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            return retVal;
        }
        
        /// <summary>
        /// Direct counterpart of the overload above; only tryCount comes back by reference.
        /// </summary>
        public virtual string OpenEtc2010znykt_(short machNo, byte para1, byte para2, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEtc2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.OpenEtc2010znykt_(machNo, para1, para2, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Takes only machNo but fills three slots. It puts the byte 1 where the longer overload
        /// takes delFlag and 5 where it takes tryCount, so callers of this form cannot choose
        /// either value. Only machNo is copied back, from slot 0.
        /// </summary>
        public virtual string ReadGateRec_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadGateRec_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(1));
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadGateRec_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            return retVal;
        }
        
        /// <summary>
        /// Full form: the caller supplies delFlag and tryCount, and all three values are passed by
        /// reference so the control can change any of them.
        /// </summary>
        public virtual string ReadGateRec_(ref short machNo, ref byte delFlag, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadGateRec_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadGateRec_(ref machNo, ref delFlag, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// A single by-reference machNo is the whole argument list, so the call goes straight to
        /// the interface with no array and no fixed values added.
        /// </summary>
        public virtual string DelRecord_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DelRecord_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.DelRecord_(ref machNo);
            return retVal;
        }
        
        /// <summary>
        /// Same guard-and-forward shape as DelRecord_, against the interface's DelRecordTicket_
        /// method.
        /// </summary>
        public virtual string DelRecordTicket_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DelRecordTicket_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.DelRecordTicket_(ref machNo);
            return retVal;
        }
        
        /// <summary>
        /// Same shape again; machNo may come back changed by the control.
        /// </summary>
        public virtual string DelRecord2006_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DelRecord2006_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.DelRecord2006_(ref machNo);
            return retVal;
        }
        
        /// <summary>
        /// machNo and mode both go by reference with no retry argument, so SelectMode_ and the two
        /// variants below are plain direct calls differing only in the interface method used.
        /// </summary>
        public virtual string SelectMode_(ref short machNo, ref byte mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectMode_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.SelectMode_(ref machNo, ref mode);
            return retVal;
        }
        
        /// <summary>
        /// Forwards to SelectMode2002SE_ on the interface; mode may come back changed.
        /// </summary>
        public virtual string SelectMode2002SE_(ref short machNo, ref byte mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectMode2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.SelectMode2002SE_(ref machNo, ref mode);
            return retVal;
        }
        
        /// <summary>
        /// Forwards to SelectMode2010znykt_ on the interface with the same by-reference pair.
        /// </summary>
        public virtual string SelectMode2010znykt_(ref short machNo, ref byte mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectMode2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.SelectMode2010znykt_(ref machNo, ref mode);
            return retVal;
        }
        
        /// <summary>
        /// Two slots only: machNo and the fixed 5. After Invoke, machNo is reread from slot 0 so a
        /// value written by the control reaches the caller.
        /// </summary>
        public virtual string ReadTollStd_(ref short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadTollStd_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadTollStd_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            return retVal;
        }
        
        /// <summary>
        /// Direct form; the caller's tryCount replaces the fixed 5 and is passed by reference.
        /// </summary>
        public virtual string ReadTollStd_(ref short machNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadTollStd_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadTollStd_(ref machNo, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// dataStr also round-trips: it enters at slot 1, and whatever the control leaves there
        /// replaces the caller's string, including null. Example: machNo 2 and dataStr "AB" go in
        /// as {2, "AB", 5}, and both are read back from slots 0 and 1.
        /// </summary>
        public virtual string LoadTollStd_(ref short machNo, ref string dataStr) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadTollStd_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = dataStr;
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("LoadTollStd_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            dataStr = ((string)(paramsArrayRet[1]));
            return retVal;
        }
        
        /// <summary>
        /// Direct form with all three values by reference; no copy-back step is needed because the
        /// interface call updates them in place.
        /// </summary>
        public virtual string LoadTollStd_(ref short machNo, ref string dataStr, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadTollStd_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.LoadTollStd_(ref machNo, ref dataStr, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Example: machNo 3 and blockNo 2 become {3, 2, (byte)5}. After Invoke, machNo and blockNo
        /// are reread from slots 0 and 1 while slot 2 is dropped. The ReadCard2002_,
        /// ReadCard2002SE_ and ReadCard2010znykt_ short overloads below use this same layout.
        /// </summary>
        public virtual string ReadCard_(ref short machNo, ref byte blockNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = blockNo;
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadCard_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            blockNo = ((byte)(paramsArrayRet[1]));
            return retVal;
        }
        
        /// <summary>
        /// Direct form; blockNo and tryCount both come back by reference.
        /// </summary>
        public virtual string ReadCard_(ref short machNo, ref byte blockNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadCard_(ref machNo, ref blockNo, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Differs from the short ReadCard_ only in the method name looked up on the interface.
        /// </summary>
        public virtual string ReadCard2002_(ref short machNo, ref byte blockNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = blockNo;
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadCard2002_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            blockNo = ((byte)(paramsArrayRet[1]));
            return retVal;
        }
        
        /// <summary>
        /// Direct counterpart of the overload above.
        /// </summary>
        public virtual string ReadCard2002_(ref short machNo, ref byte blockNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadCard2002_(ref machNo, ref blockNo, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Same three-slot layout and copy-back of slots 0 and 1, looked up as ReadCard2002SE_.
        /// </summary>
        public virtual string ReadCard2002SE_(ref short machNo, ref byte blockNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = blockNo;
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadCard2002SE_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            blockNo = ((byte)(paramsArrayRet[1]));
            return retVal;
        }
        
        /// <summary>
        /// Direct counterpart of the overload above.
        /// </summary>
        public virtual string ReadCard2002SE_(ref short machNo, ref byte blockNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadCard2002SE_(ref machNo, ref blockNo, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// Same three-slot layout, looked up as ReadCard2010znykt_.
        /// </summary>
        public virtual string ReadCard2010znykt_(ref short machNo, ref byte blockNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = machNo;
            paramsArray[1] = blockNo;
            paramsArray[2] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadCard2010znykt_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            machNo = ((short)(paramsArrayRet[0]));
            blockNo = ((byte)(paramsArrayRet[1]));
            return retVal;
        }
        
        /// <summary>
        /// Direct counterpart of the overload above.
        /// </summary>
        public virtual string ReadCard2010znykt_(ref short machNo, ref byte blockNo, ref byte tryCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadCard2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadCard2010znykt_(ref machNo, ref blockNo, ref tryCount);
            return retVal;
        }
        
        /// <summary>
        /// machNo is by value here, so the array is just {machNo, 5} and nothing is read back; the
        /// returned string is the only result.
        /// </summary>
        public virtual string ReadID2002SE_(short machNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadID2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[2];
            paramsArray[0] = machNo;
            paramsArray[1] = ((byte)(5));
            object[] paramsArrayRet = paramsArray;
            System.Type targ = typeof(znykt._znykt_);
            System.Reflection.MethodInfo methInfo = targ.GetMethod("ReadID2002SE_");
            string retVal = ((string)(methInfo.Invoke(this.ocx, paramsArrayRet)));
            return retVal;
        }
        
        /// <summary>
        /// The second argument is named recallcounts, but it sits in the trailing position that the
        /// shorter overload fills with 5, and it is passed by reference.
        /// </summary>
        public virtual string ReadID2002SE_(short machNo, ref byte recallcounts) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadID2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.ReadID2002SE_(machNo, ref recallcounts);
            return retVal;
        }
        
        /// <summary>
        /// AxHost calls this override to hook up events. The multicaster is registered as the sink,
        /// and the ConnectionPointCookie connects it to the control for the znykt.__znykt_
        /// interface. Any exception is swallowed, so a failure leaves the control working without
        /// events and may leave cookie unset.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new Axznykt_EventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(znykt.__znykt_));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Disconnects the sink registered in CreateSink. If cookie was never assigned, the
        /// resulting exception is caught and ignored, so teardown continues.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Casts the object from GetOcx to the interface every wrapper method uses. If GetOcx or
        /// the cast throws, the error is swallowed and ocx keeps its previous value. For a new
        /// wrapper that value is null, so each method above then throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((znykt._znykt_)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
}
#pragma warning restore 1591
