using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Level
{
    /// <summary>修改密码：当前操作员输入原密码与两次新密码。</summary>
    public class UpdatePassWord : ScreenForm
    {
        /// <summary>0: opened from the menu.</summary>
        public static int istate = 0;
        readonly LeveGroupBLL bll = new LeveGroupBLL();
        public readonly TextBox txtOld, txtNew, txtNew2;

        public UpdatePassWord() : base("修改密码", false)
        {
            Txt("操作员", PubVal.sUserName).ReadOnly = true; Br();
            txtOld = Txt("原密码"); Br();
            txtNew = Txt("新密码"); Br();
            txtNew2 = Txt("确认密码"); Br();
            txtOld.PasswordChar = txtNew.PasswordChar = txtNew2.PasswordChar = '*';
            Btn("确定", Save);
            Btn("取消", Close);
        }

        public void Save()
        {
            // The old password counts as correct only if a login row exists for this card with its
            // hash.
            if (bll.GetLogin(PubVal.sUserCard, Md5(txtOld.Text)).Rows.Count == 0) { Tip("原密码错误！"); return; }
            // Compared as typed, before hashing.
            if (txtNew.Text != txtNew2.Text) { Tip("两次输入的新密码不一致！"); return; }
            if (bll.UpdatePassWord(Md5(txtNew.Text), PubVal.sUserCard) > 0)
            {
                new OptLogBLL().Add("修改密码", PubVal.sUserName + " 修改密码");
                Tip("密码修改成功！");
                // Closes the form when it was shown as a dialog, reporting OK to the caller.
                DialogResult = DialogResult.OK;
            }
            else Tip("密码修改失败！");
        }
    }
}
