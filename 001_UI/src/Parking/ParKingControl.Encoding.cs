/*
 * Supplies one GB2312 text encoding shared by this parking control form.
 */
using System.Text;
using UI;

namespace UI.Parking
{
    /// <summary>
    /// 停车场控制主界面
    /// </summary>
    public partial class ParKingControl : FormBase
    {
        #region 定义变量
        /// <summary>
        /// Static, so every form instance uses this single instance, created with the type.
        /// </summary>
        private static Encoding myEncoding = Encoding.GetEncoding("GB2312");

        #endregion

        #region 定义委托

        #endregion
    }

}
