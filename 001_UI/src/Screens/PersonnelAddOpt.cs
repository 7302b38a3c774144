using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Level
{
    /// <summary>
    /// 增加操作员：新建编号 80001–89999 的人员，职务为操作员或财务，PersonnelBLL 同时为其建操作员账号。
    /// </summary>
    public class PersonnelAddOpt : ScreenForm
    {
        readonly PersonnelBLL bll = new PersonnelBLL();
        readonly TextBox txtNo, txtName, txtPwd;
        readonly ComboBox cboJob, cboDept;

        public PersonnelAddOpt() : base("增加操作员")
        {
            txtNo = Txt("编号", NextNo(), 80);
            txtName = Txt("姓名", "", 90);
            cboJob = Cbo("职务", "操作员", "财务");
            cboDept = Cbo("部门", new DepartmentBLL().GetDepartment().Tables[0], "DeptName", "DeptName");
            txtPwd = Txt("密码", "", 90);
            txtPwd.PasswordChar = '*';
            Btn("增加", Save);
            Btn("退出", Close);
            Reload = () => Bind(bll.GetOpt());
        }

        string NextNo()
        {
            var t = bll.GetAutoOpt();
            // One past the value GetAutoOpt returns, e.g. 80012 gives 80013. When none is readable
            // it starts at 80001, and never goes below that.
            int n = t.Rows.Count > 0 && int.TryParse(t.Rows[0][0].ToString(), out int last) ? last + 1 : 80001;
            n = Math.Max(n, 80001);
            // 用户管理删除操作员时人员仍在：跳过已有人员的编号
            while (bll.GetPersonnel("UserNO=" + Q(n.ToString())).Tables[0].Rows.Count > 0) n++;
            return n.ToString();
        }

        public void Save()
        {
            // The range is checked on the typed number too; a proposed number past 89999 is
            // refused here.
            if (!int.TryParse(txtNo.Text.Trim(), out int no) || no < 80001 || no > 89999) { Tip("操作员编号须在 80001 至 89999 之间！"); return; }
            var m = new PersonnelModel { UserNO = txtNo.Text.Trim(), UserName = txtName.Text.Trim(), Job = cboJob.Text, DeptName = cboDept.Text, BirthDate = DateTime.Today, WorkTime = DateTime.Today };
            // A blank password is passed as an empty string; otherwise its MD5 is passed.
            string pwd = txtPwd.Text == "" ? "" : Md5(txtPwd.Text);
            // After a successful add the next free number is proposed.
            if (Result(bll.PersonnelAdd(m, pwd), "增加成功！", "5", "编号不能为空！", "3", "编号已存在！", "4", "姓名不能为空！"))
                txtNo.Text = NextNo();
        }
    }
}
