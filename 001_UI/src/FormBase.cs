/*
 * Base form that skins itself with an IrisSkin SkinEngine when UseSkinEngine is true: the engine
 * is created in OnLoad ahead of the Load event, using a skin file picked from a shared setting,
 * and disposed in OnFormClosing unless the close was cancelled.
 */
using System;
using System.ComponentModel;
using Sunisoft.IrisSkin;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 窗体处理基本类
    /// </summary>
    public partial class FormBase : System.Windows.Forms.Form
    {
        #region<变量>

        /// <summary>
        /// 皮肤引擎
        /// </summary>
        protected SkinEngine se;

        #endregion

        #region<构造函数>

        public FormBase()
        {
            // On by default; set it false before OnLoad to leave a form unskinned.
            this.UseSkinEngine = true;
        }

        #endregion

        #region<属性>

        /// <summary>
        /// 是否使用SkinEngine
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("是否使用皮肤控件控制窗体及窗体内的控件的外观")]
        public bool UseSkinEngine { get; set; }

        #endregion

        /// <summary>
        /// 加载窗体处理函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //窗体加载时根据UseSkinEngine值决定是否加载皮肤，并按配置选择皮肤样式
            if (this.UseSkinEngine)
            {
                // The engine is bound to this form only, and dialogs opened from it keep the
                // default look.
                this.se = new SkinEngine(this);
                //皮肤引擎对SkinAllForm属性影响主要是：皮肤是否作用于除此窗体间接继承自Form或MdiForm的窗体
                this.se.SkinAllForm = false;
                this.se.SkinDialogs = false;
                
                string str = this.se.Version; 
                // iSkin 0 picks strSkin, 2 picks strSkinBlack, and any other value, such as 1,
                // picks strSkinDeepBlue.
                if (CR.PubVal.iSkin == 0)
                    this.se.SkinFile = CR.Config.strSkin;
                else if(CR.PubVal.iSkin == 2)
                    this.se.SkinFile = CR.Config.strSkinBlack;
                else
                    this.se.SkinFile = CR.Config.strSkinDeepBlue;

                if (CR.PubVal.iSkin == 0)
                    this.se.SkinFile = CR.Config.strSkin;
                
            }
            // The skin is applied before base.OnLoad, so Load handlers already see the skinned
            // form.
            base.OnLoad(e);
        }   

        /// <summary>
        /// 关闭窗体处理函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call comes first so closing handlers still see the skinned form. The engine
            // is kept if a handler cancelled the close.
            base.OnFormClosing(e);
            if (e.Cancel)
                return;

            if(this.UseSkinEngine)
            if (this.se != null)
            {
                // Clearing the flag keeps a later closing pass from disposing the engine again.
                this.UseSkinEngine = false;
                GC.SuppressFinalize(this.se);
                GC.KeepAlive(this.se);
                this.se.Dispose();
            }
        }
    }
}
