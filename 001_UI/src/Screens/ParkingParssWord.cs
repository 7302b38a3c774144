using System.Data;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Parking
{
    /// <summary>
    /// 车场设置密码：输入本机的车场设置密码（MYCHECHANGPASS，存 MD5）后打开车场设置；首次使用时所输密码即设为密码。
    /// </summary>
    public class ParkingParssWord : ScreenForm
    {
        readonly ParkingSetBLL bll = new ParkingSetBLL();
        public readonly TextBox txtPwd, txtNew;
        /// <summary>Set when the password was right (tests read it; the menu opens ParkingSet).</summary>
        public bool Passed;

        public ParkingParssWord() : base("车场设置密码", false)
        {
            txtPwd = Txt("密码"); txtPwd.PasswordChar = '*'; Br();
            txtNew = Txt("新密码"); txtNew.PasswordChar = '*'; Br();
            AcceptButton = Btn("确定", Enter);
            Btn("修改密码", Change);
            Btn("取消", Close);
        }

        string Stored()
        {
            DataTable t = bll.SelectParingPassWord();
            // Null means no password row exists yet, which Check treats as first use.
            return t.Rows.Count == 0 ? null : t.Rows[0]["Pwd"].ToString();
        }

        bool Check()
        {
            string s = Stored();
            if (s == null)
            {
                // On first use, whatever was typed is stored and accepted.
                bll.AddParingPassWord(Md5(txtPwd.Text.Trim()));
                Tip("首次使用，已将所输密码设为车场设置密码。");
                return true;
            }
            if (s == Md5(txtPwd.Text.Trim())) return true;
            Tip("输入密码错误！");
            return false;
        }

        public void Enter()
        {
            // Passed is set before the visibility check, so a form that isn't shown still reports
            // the result without opening ParkingSet.
            if (!(Passed = Check())) return;
            Log("车场设置", "进入");
            if (!Visible) return;
            Hide();
            // This form stays hidden while the settings dialog is open, and closes once it
            // returns.
            using (var f = new ParkingSet()) f.ShowDialog();
            Close();
        }

        public void Change()
        {
            if (txtNew.Text.Trim() == "") { Tip("新密码不能为空！"); return; }
            // The current password must pass first. On first use Check stores it, and the next
            // line replaces it at once.
            if (!Check()) return;
            bll.UpdateParingPassWord(Md5(txtNew.Text.Trim()));
            Log("车场设置", "修改密码");
            Tip("密码修改成功！");
        }
    }
}
