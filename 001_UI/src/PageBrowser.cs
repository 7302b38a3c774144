/*
 * Drops any Refresh that arrives while OnEnabledChanged is running, so enabling or disabling the
 * window keeps the page, while other Refresh calls still reload.
 */
using System;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 界面网页的浏览器：窗口启用/禁用（如弹出模态窗口）时保持当前页面。
    /// Mono 的控件在 Enabled 改变时调用 Refresh，而 WebBrowser.Refresh 会重新加载页面并再次触发 DocumentCompleted。
    /// </summary>
    public class PageBrowser : WebBrowser
    {
        private bool enabling;

        protected override void OnEnabledChanged(EventArgs e)
        {
            enabling = true;
            // The finally clears the flag even if the base handler throws, so later explicit
            // Refresh calls are not silently dropped.
            try { base.OnEnabledChanged(e); }
            finally { enabling = false; }
        }

        public override void Refresh()
        {
            if (!enabling) base.Refresh();
        }
    }
}
