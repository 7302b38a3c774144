/*
 * A native window subclass that swallows one specific message and passes all others to default
 * handling.
 */
using System.Windows.Forms;

namespace UI.CR
{
    public class SubWindow : NativeWindow
    {
        //需要继承NativeWindow类，这是一个提供低层系统窗口服务的基类
        //任何底层的消息都要从此消息队列派发
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Message 123 ends here and is never passed to base.WndProc.
                case 123://收到无线ctrl+x的消息
                    {
                        break;
                    }
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
