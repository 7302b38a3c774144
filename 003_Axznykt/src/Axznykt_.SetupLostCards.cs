/*
 * Forwards calls from a Windows Forms AxHost-derived control to the component held in the ocx
 * field, and every method throws InvalidActiveXStateException while ocx is null. Most operations
 * come in pairs. The shorter overload builds an object array, fills the trailing byte slot with
 * the constant 5, looks the method up by name on znykt._znykt_ through reflection, invokes it on
 * ocx, and copies the by-ref values back out of the array. The longer overload takes tryCount by
 * ref and calls ocx directly. OpenCom_ and CloseCom_ exist only in direct form, and
 * LoadOptInfo2004_ only in the reflection form. The methods share no state apart from ocx, do not
 * call one another, and pass results through unchanged.
 */
namespace Axznykt
{
    public partial class Axznykt_ : System.Windows.Forms.AxHost
    {
         // オリジナル のメソッド「LoadTime_」のファンクションプロトタイプ
        public virtual string LoadTime_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The array follows the longer overload's parameter order: machNo, dataStr, then the
            // constant byte 5 in the tryCount position. Each value is boxed into its slot, so the
            // callee's writes land in the array and not in the caller's variables until the
            // copy-back steps below. Nothing written to the third slot is ever read back.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            // The lookup uses the static type znykt._znykt_, not the runtime type of ocx. Invoke
            // therefore needs ocx to be an instance of that type or a derived type, or it throws
            // TargetException.
            System.Type targetType = typeof(znykt._znykt_);
            // GetMethod with only a name requires exactly one public method called LoadTime_ on
            // the type. A second public overload with that name would make this lookup throw
            // AmbiguousMatchException.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadTime_");
            // For by-ref parameters, reflection writes the callee's updated values back into the
            // array elements. An exception from the target arrives wrapped in
            // TargetInvocationException, whereas the direct-call overload lets it propagate
            // unwrapped. Casting a null result to string simply yields null.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // Unboxing requires slot 0 to still hold a short. For example, if the callee sets
            // machNo to 3, slot 0 becomes 3 and the caller's machNo becomes 3 only through this
            // assignment.
            machNo = ((short)(paramsArray[0]));
            // The callee's dataStr reaches the caller here. A null left in slot 1 becomes a null
            // dataStr without an exception.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime_」の関数
        public virtual string LoadTime_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This empty string is replaced at once by the call result, so it is never returned.
            // If the call throws, the method returns nothing.
            string returnValue = @"";
            // The caller's own variables are passed by reference, so no copy-back is needed. The
            // caller chooses tryCount instead of the fixed 5, and any change the callee makes to
            // it is also visible afterwards.
            returnValue = this.ocx.LoadTime_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadCtrlNo_」のファンクションプロトタイプ
        public virtual string LoadCtrlNo_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadCtrlNo_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadCtrlNo_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The layout matches LoadTime_: machNo at index 0, dataStr at index 1, and the
            // constant 5 at index 2, whose updated value is discarded.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // This is a name-only lookup, so it depends on LoadCtrlNo_ being the only public
            // method with that name on znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadCtrlNo_");
            // Invoke updates paramsArray in place for the by-ref slots. Target exceptions come
            // wrapped in TargetInvocationException.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // Without this copy the caller would keep the dataStr it passed in and never see the
            // callee's output.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadCtrlNo_」の関数
        public virtual string LoadCtrlNo_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadCtrlNo_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadCtrlNo_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This placeholder is overwritten before any return.
            string returnValue = @"";
            // The direct call gives the callee access to the caller's machNo, dataStr and tryCount
            // variables, so updates take effect without going through an array.
            returnValue = this.ocx.LoadCtrlNo_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadOpenTime_」のファンクションプロトタイプ
        public virtual string LoadOpenTime_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadOpenTime_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadOpenTime_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // These are the same three slots, with 5 standing where the longer overload takes
            // tryCount.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is resolved by name on znykt._znykt_ each time the method runs. Nothing
            // is cached between calls.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadOpenTime_");
            // The result is cast to string. Any by-ref updates now sit in paramsArray, not yet in
            // the caller's variables.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // dataStr is copied back from index 1, the same position it was stored in above.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadOpenTime_」の関数
        public virtual string LoadOpenTime_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadOpenTime_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadOpenTime_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The call passes the caller's variables straight through by ref, and its string
            // result is returned as is.
            returnValue = this.ocx.LoadOpenTime_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadPrinterInfo2002SE_」のファンクションプロトタイプ
        public virtual string LoadPrinterInfo2002SE_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadPrinterInfo2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadPrinterInfo2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The array holds three elements in declaration order, with the constant byte 5 last.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // This requires a single public LoadPrinterInfo2002SE_ on znykt._znykt_ for the
            // name-only lookup to succeed.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadPrinterInfo2002SE_");
            // Invoke applies to ocx. Failures inside the target surface as
            // TargetInvocationException, and a null return stays null after the string cast.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // The updated dataStr is read from slot 1 so the caller sees what the callee wrote.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadPrinterInfo2002SE_」の関数
        public virtual string LoadPrinterInfo2002SE_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadPrinterInfo2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadPrinterInfo2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is the direct form. tryCount comes from the caller, and all three ref arguments
            // reflect the callee's writes.
            returnValue = this.ocx.LoadPrinterInfo2002SE_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime2002_」のファンクションプロトタイプ
        public virtual string LoadTime2002_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime2002_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // These are the three boxed arguments for LoadTime2002_. The last slot holds 5, and
            // its final value is ignored.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The lookup is by name on znykt._znykt_, and it is ambiguous if more than one public
            // overload shares that name.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadTime2002_");
            // By-ref values are written back into paramsArray by the reflection call.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // Unboxing slot 0 as short succeeds only while the callee leaves a short there.
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime2002_」の関数
        public virtual string LoadTime2002_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime2002_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime2002_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // Calling ocx directly avoids reflection, so exceptions propagate without the
            // TargetInvocationException wrapper.
            returnValue = this.ocx.LoadTime2002_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime2002SE_」のファンクションプロトタイプ
        public virtual string LoadTime2002SE_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The slot order must match the target signature (machNo, dataStr, byte), or Invoke
            // rejects the arguments with ArgumentException.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is looked up by name each call on the static type znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadTime2002SE_");
            // The string result comes back through Invoke, and by-ref changes are held in the
            // array.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // dataStr is copied back from index 1 so the caller receives the callee's version.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime2002SE_」の関数
        public virtual string LoadTime2002SE_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // machNo, dataStr and tryCount are shared by reference with the callee.
            returnValue = this.ocx.LoadTime2002SE_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime2010znykt_」のファンクションプロトタイプ
        public virtual string LoadTime2010znykt_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime2010znykt_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The constant 5 fills the byte slot. Only indexes 0 and 1 are read back afterwards.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The lookup requires exactly one public LoadTime2010znykt_ on znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadTime2010znykt_");
            // Target exceptions surface wrapped, and a null result casts to a null string.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // This copy is the only way the callee's dataStr reaches the caller in this overload.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadTime2010znykt_」の関数
        public virtual string LoadTime2010znykt_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTime2010znykt_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTime2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is a direct ref call with the caller's own tryCount.
            returnValue = this.ocx.LoadTime2010znykt_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「OpenCom_」のファンクションプロトタイプ
        public virtual bool OpenCom_(ref int bauds) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // OpenCom_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"OpenCom_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // bauds is passed by reference, so any value the callee stores in it is visible to the
            // caller. The bool result is returned unchanged. There is no reflection form of this
            // method.
            bool returnValue = this.ocx.OpenCom_(ref bauds);
            return returnValue;
        }
         // オリジナル のメソッド「CloseCom_」のファンクションプロトタイプ
        public virtual bool CloseCom_() {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // CloseCom_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"CloseCom_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This takes no arguments and returns the callee's bool unchanged. Like every method
            // here, it fails with InvalidActiveXStateException while ocx is null.
            bool returnValue = this.ocx.CloseCom_();
            return returnValue;
        }
         // オリジナル のメソッド「InitControl_」のファンクションプロトタイプ
        public virtual string InitControl_(ref short machNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // InitControl_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"InitControl_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are two slots: machNo, then the constant byte 5 in the position the longer
            // overload uses for tryCount.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // This name-only lookup on znykt._znykt_ requires InitControl_ to be the only public
            // method with that name.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"InitControl_");
            // Invoke writes any updated machNo back into slot 0 and wraps target exceptions in
            // TargetInvocationException.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // machNo is the only value copied back, because the 5 in slot 1 is not returned to the
            // caller.
            machNo = ((short)(paramsArray[0]));
            return returnValue;
        }
         // オリジナル のメソッド「InitControl_」の関数
        public virtual string InitControl_(ref short machNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // InitControl_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"InitControl_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is a direct call in which the caller supplies tryCount and sees any change to
            // it and to machNo.
            returnValue = this.ocx.InitControl_(ref machNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「InitControl2002SE_」のファンクションプロトタイプ
        public virtual string InitControl2002SE_(ref short machNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // InitControl2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"InitControl2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The same two-slot layout as InitControl_ is used: machNo and the constant 5.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"InitControl2002SE_");
            // The method is resolved by name on znykt._znykt_ at every call.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // By-ref updates land in paramsArray. A null result stays null after the string cast.
            machNo = ((short)(paramsArray[0]));
            return returnValue;
        }
         // オリジナル のメソッド「InitControl2002SE_」の関数
        public virtual string InitControl2002SE_(ref short machNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // InitControl2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"InitControl2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The caller's machNo and tryCount are passed by reference straight to ocx.
            returnValue = this.ocx.InitControl2002SE_(ref machNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「InitControl2010znykt_」のファンクションプロトタイプ
        public virtual string InitControl2010znykt_(ref short machNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // InitControl2010znykt_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"InitControl2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are two boxed arguments. Slot 1 holds 5 and is never read back.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"InitControl2010znykt_");
            // This requires one public method named InitControl2010znykt_ on znykt._znykt_.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // Unboxing slot 0 returns the callee's machNo to the caller. It throws
            // InvalidCastException if the slot no longer holds a short.
            machNo = ((short)(paramsArray[0]));
            return returnValue;
        }
         // オリジナル のメソッド「InitControl2010znykt_」の関数
        public virtual string InitControl2010znykt_(ref short machNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // InitControl2010znykt_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"InitControl2010znykt_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is a direct ref call whose result is returned without conversion.
            returnValue = this.ocx.InitControl2010znykt_(ref machNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo_」のファンクションプロトタイプ
        public virtual string ReadLostICNo_(ref short machNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are two slots: machNo, then the constant byte 5 in the tryCount position.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"ReadLostICNo_");
            // The reflection call leaves any updated machNo in slot 0 and returns the string
            // result.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // The callee's machNo is copied back here, and nothing else is.
            machNo = ((short)(paramsArray[0]));
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo_」の関数
        public virtual string ReadLostICNo_(ref short machNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The caller controls tryCount in this overload, and changes to it are visible after
            // the call.
            returnValue = this.ocx.ReadLostICNo_(ref machNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo512_」のファンクションプロトタイプ
        public virtual string ReadLostICNo512_(ref short machNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo512_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo512_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This uses the two-slot layout shared by the ReadLostICNo variants that take only
            // machNo.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"ReadLostICNo512_");
            // The lookup is name-only, so a second public ReadLostICNo512_ overload would make it
            // throw AmbiguousMatchException.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // Target failures arrive as TargetInvocationException, and the string cast keeps a
            // null result as null.
            machNo = ((short)(paramsArray[0]));
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo512_」の関数
        public virtual string ReadLostICNo512_(ref short machNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo512_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo512_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The direct call shares machNo and tryCount with the callee by reference.
            returnValue = this.ocx.ReadLostICNo512_(ref machNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo2000_」のファンクションプロトタイプ
        public virtual string ReadLostICNo2000_(ref short machNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo2000_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo2000_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // machNo goes in slot 0 and the constant 5 in slot 1.
            object[] paramsArray = new object[] {
                    machNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"ReadLostICNo2000_");
            // The result is cast to string. By-ref changes are now in paramsArray.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            // Reading slot 0 back is the only path for the callee's machNo to reach the caller
            // here.
            machNo = ((short)(paramsArray[0]));
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo2000_」の関数
        public virtual string ReadLostICNo2000_(ref short machNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo2000_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo2000_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is the direct form, with the caller-supplied tryCount passed by reference.
            returnValue = this.ocx.ReadLostICNo2000_(ref machNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo2001_」のファンクションプロトタイプ
        public virtual string ReadLostICNo2001_(ref short machNo, ref short group) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo2001_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo2001_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are three slots: machNo, group, then the constant byte 5. Both short slots are
            // copied back below.
            object[] paramsArray = new object[] {
                    machNo,
                    group,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is looked up by name on znykt._znykt_ and must be unique among its public
            // methods.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"ReadLostICNo2001_");
            // Invoke writes updated machNo and group values into slots 0 and 1.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // group comes back from index 1, so a value the callee changes there reaches the
            // caller.
            group = ((short)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo2001_」の関数
        public virtual string ReadLostICNo2001_(ref short machNo, ref short group, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo2001_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo2001_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // machNo, group and tryCount are all shared by reference with the callee.
            returnValue = this.ocx.ReadLostICNo2001_(ref machNo, ref group, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo2004_」のファンクションプロトタイプ
        public virtual string ReadLostICNo2004_(ref short machNo, ref short group) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This uses the same machNo, group, 5 layout as ReadLostICNo2001_.
            object[] paramsArray = new object[] {
                    machNo,
                    group,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The name-only lookup requires a single public ReadLostICNo2004_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"ReadLostICNo2004_");
            // Exceptions from the target come wrapped, and a null result stays null.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // Unboxing index 1 as short returns the callee's group to the caller.
            group = ((short)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「ReadLostICNo2004_」の関数
        public virtual string ReadLostICNo2004_(ref short machNo, ref short group, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadLostICNo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadLostICNo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is a direct ref call, so no copy-back step is needed.
            returnValue = this.ocx.ReadLostICNo2004_(ref machNo, ref group, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「ReadOptInfo2004_」のファンクションプロトタイプ
        public virtual string ReadOptInfo2004_(ref short machNo, ref short seqNo) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadOptInfo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadOptInfo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The slots are machNo, seqNo and the constant 5, matching the longer overload's
            // parameter order.
            object[] paramsArray = new object[] {
                    machNo,
                    seqNo,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is resolved by name on znykt._znykt_ each time.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"ReadOptInfo2004_");
            // Both short slots may be updated in place by the reflection call.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // seqNo is copied back from index 1. Without this line, the callee's change to seqNo
            // would be lost.
            seqNo = ((short)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「ReadOptInfo2004_」の関数
        public virtual string ReadOptInfo2004_(ref short machNo, ref short seqNo, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // ReadOptInfo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"ReadOptInfo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The caller's machNo, seqNo and tryCount are passed directly by reference.
            returnValue = this.ocx.ReadOptInfo2004_(ref machNo, ref seqNo, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo_」のファンクションプロトタイプ
        public virtual string LoadLostICNo_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The array holds machNo, dataStr, then the constant byte 5 in the tryCount slot.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The lookup requires LoadLostICNo_ to be the only public method of that name on
            // znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadLostICNo_");
            // By-ref updates go into paramsArray, and target exceptions are wrapped in
            // TargetInvocationException.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // dataStr is read back from index 1 for the caller.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo_」の関数
        public virtual string LoadLostICNo_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is the direct form, with the caller choosing tryCount.
            returnValue = this.ocx.LoadLostICNo_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo512_」のファンクションプロトタイプ
        public virtual string LoadLostICNo512_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo512_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo512_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This uses the three-slot layout (machNo, dataStr, 5), and only the first two slots
            // are copied back.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is looked up by name on the static type, not on ocx's runtime type.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadLostICNo512_");
            // A null result becomes a null string. By-ref values now sit in the array.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // This copy delivers the callee's dataStr to the caller.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo512_」の関数
        public virtual string LoadLostICNo512_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo512_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo512_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The call passes machNo, dataStr and tryCount by reference directly to ocx.
            returnValue = this.ocx.LoadLostICNo512_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadBaudSpeed_」のファンクションプロトタイプ
        public virtual byte LoadBaudSpeed_(ref short machNo, ref short iSpeed) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadBaudSpeed_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadBaudSpeed_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The slots are machNo, iSpeed and the constant 5. The result here is a byte rather
            // than a string.
            object[] paramsArray = new object[] {
                    machNo,
                    iSpeed,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The name-only lookup needs a single public LoadBaudSpeed_ on znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadBaudSpeed_");
            // The result is unboxed to byte. Unlike the string casts, this throws
            // NullReferenceException if Invoke returns null, and InvalidCastException if the boxed
            // value is not a byte.
            byte returnValue = ((byte)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // iSpeed is copied back from index 1 so any value the callee writes there reaches the
            // caller.
            iSpeed = ((short)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadBaudSpeed_」の関数
        public virtual byte LoadBaudSpeed_(ref short machNo, ref short iSpeed, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadBaudSpeed_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadBaudSpeed_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This direct call returns the byte result as is, and the caller sees changes to
            // machNo, iSpeed and tryCount.
            byte returnValue = this.ocx.LoadBaudSpeed_(ref machNo, ref iSpeed, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadBaudSpeed2002SE_」のファンクションプロトタイプ
        public virtual byte LoadBaudSpeed2002SE_(ref short machNo, ref short iSpeed) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadBaudSpeed2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadBaudSpeed2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This uses the same machNo, iSpeed, 5 layout as LoadBaudSpeed_.
            object[] paramsArray = new object[] {
                    machNo,
                    iSpeed,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is resolved by name on znykt._znykt_ at each call.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadBaudSpeed2002SE_");
            // Unboxing to byte requires a non-null byte result.
            byte returnValue = ((byte)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // iSpeed returns to the caller through this assignment from slot 1.
            iSpeed = ((short)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadBaudSpeed2002SE_」の関数
        public virtual byte LoadBaudSpeed2002SE_(ref short machNo, ref short iSpeed, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadBaudSpeed2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadBaudSpeed2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is a direct ref call with the caller's tryCount.
            byte returnValue = this.ocx.LoadBaudSpeed2002SE_(ref machNo, ref iSpeed, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadTimeOut2002SE_」のファンクションプロトタイプ
        public virtual byte LoadTimeOut2002SE_(ref short machNo, ref short iTime) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTimeOut2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTimeOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The slots are machNo, iTime and the constant byte 5, and the result is a byte.
            object[] paramsArray = new object[] {
                    machNo,
                    iTime,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // This requires exactly one public LoadTimeOut2002SE_ on znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadTimeOut2002SE_");
            // The unbox to byte fails on a null or non-byte result. Target exceptions arrive
            // wrapped.
            byte returnValue = ((byte)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // The callee's iTime is copied back from index 1.
            iTime = ((short)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadTimeOut2002SE_」の関数
        public virtual byte LoadTimeOut2002SE_(ref short machNo, ref short iTime, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadTimeOut2002SE_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadTimeOut2002SE_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // machNo, iTime and tryCount are passed straight through by reference.
            byte returnValue = this.ocx.LoadTimeOut2002SE_(ref machNo, ref iTime, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNoSingle_」のファンクションプロトタイプ
        public virtual string LoadLostICNoSingle_(ref short machNo, ref string dataStr, ref byte cFlag) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNoSingle_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNoSingle_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are four slots: machNo, dataStr, cFlag, then the constant byte 5. Slots 0 to 2
            // are copied back, and slot 3 is not.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    cFlag,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is looked up by name, so LoadLostICNoSingle_ must be unique among the
            // public methods of znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadLostICNoSingle_");
            // Invoke updates slots in place for by-ref parameters and returns the string result.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            dataStr = ((string)(paramsArray[1]));
            // cFlag is unboxed from index 2 as byte, so any flag value the callee sets there is
            // returned to the caller.
            cFlag = ((byte)(paramsArray[2]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNoSingle_」の関数
        public virtual string LoadLostICNoSingle_(ref short machNo, ref string dataStr, ref byte cFlag, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNoSingle_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNoSingle_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This direct form passes cFlag and tryCount by reference alongside machNo and
            // dataStr.
            returnValue = this.ocx.LoadLostICNoSingle_(ref machNo, ref dataStr, ref cFlag, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo2000_」のファンクションプロトタイプ
        public virtual string LoadLostICNo2000_(ref short machNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo2000_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo2000_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This uses the three-slot layout with machNo, dataStr and the constant 5.
            object[] paramsArray = new object[] {
                    machNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The name-only lookup on znykt._znykt_ needs a single public LoadLostICNo2000_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadLostICNo2000_");
            // Target exceptions surface as TargetInvocationException, and the string cast keeps
            // null as null.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // dataStr comes back from index 1 for the caller.
            dataStr = ((string)(paramsArray[1]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo2000_」の関数
        public virtual string LoadLostICNo2000_(ref short machNo, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo2000_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo2000_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // The caller supplies tryCount, and all ref arguments reflect the callee's writes.
            returnValue = this.ocx.LoadLostICNo2000_(ref machNo, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo2001_」のファンクションプロトタイプ
        public virtual string LoadLostICNo2001_(ref short machNo, ref short group, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo2001_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo2001_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // There are four slots: machNo, group, dataStr, then the constant 5. The string sits
            // at index 2 here rather than 1.
            object[] paramsArray = new object[] {
                    machNo,
                    group,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is resolved by name on znykt._znykt_ at every call.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadLostICNo2001_");
            // By-ref updates are written into paramsArray by the reflection call.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // group is read from index 1 and dataStr from index 2, following the order used to
            // build the array.
            group = ((short)(paramsArray[1]));
            // This copy delivers the callee's dataStr to the caller. Without it, the caller's
            // string would stay as passed in.
            dataStr = ((string)(paramsArray[2]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo2001_」の関数
        public virtual string LoadLostICNo2001_(ref short machNo, ref short group, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo2001_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo2001_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // machNo, group, dataStr and tryCount are all passed by reference to ocx.
            returnValue = this.ocx.LoadLostICNo2001_(ref machNo, ref group, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo2004_」のファンクションプロトタイプ
        public virtual string LoadLostICNo2004_(ref short machNo, ref short group, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This uses the same four-slot order as LoadLostICNo2001_: machNo, group, dataStr, 5.
            object[] paramsArray = new object[] {
                    machNo,
                    group,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // This requires one public method named LoadLostICNo2004_ on znykt._znykt_.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadLostICNo2004_");
            // The string result and updated by-ref values come back through Invoke and
            // paramsArray.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            group = ((short)(paramsArray[1]));
            // dataStr is copied back from index 2, matching its position in the array.
            dataStr = ((string)(paramsArray[2]));
            return returnValue;
        }
         // オリジナル のメソッド「LoadLostICNo2004_」の関数
        public virtual string LoadLostICNo2004_(ref short machNo, ref short group, ref string dataStr, ref byte tryCount) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadLostICNo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadLostICNo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = @"";
            // This is the direct form, with the caller-supplied tryCount passed by reference.
            returnValue = this.ocx.LoadLostICNo2004_(ref machNo, ref group, ref dataStr, ref tryCount);
            return returnValue;
        }
         // オリジナル のメソッド「LoadOptInfo2004_」のファンクションプロトタイプ
        public virtual string LoadOptInfo2004_(ref short machNo, ref short seqNo, ref string dataStr) {
            // 呼出し処理 
            if ((this.ocx == null)) {
                // オリジナルのActiveXのインスタンスがないので、引数を設定して
                // LoadOptInfo2004_メソッドを実行できない。
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(@"LoadOptInfo2004_", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The slots are machNo, seqNo, dataStr and the constant byte 5. This operation has no
            // overload that takes tryCount.
            object[] paramsArray = new object[] {
                    machNo,
                    seqNo,
                    dataStr,
                    ((byte)(5))};
            System.Type targetType = typeof(znykt._znykt_);
            // The method is looked up by name on znykt._znykt_, and it must be the only public
            // method with that name.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod(@"LoadOptInfo2004_");
            // Invoke applies to ocx. Exceptions from the target come wrapped, and a null result
            // stays null.
            string returnValue = ((string)(targetMethod.Invoke(this.ocx, paramsArray)));
            machNo = ((short)(paramsArray[0]));
            // seqNo is copied back from index 1 so the caller sees any change the callee made.
            seqNo = ((short)(paramsArray[1]));
            // dataStr comes back from index 2. The constant in slot 3 is discarded.
            dataStr = ((string)(paramsArray[2]));
            return returnValue;
        }
    }
}
