using System;
using BLL;
using Model;

namespace UI.Personnel
{
    /// <summary>部门管理：部门的增、改、删（MYBUMENSET）。</summary>
    public class Department : ScreenForm
    {
        readonly DepartmentBLL bll = new DepartmentBLL();
        readonly System.Windows.Forms.TextBox txtCode, txtName;
        readonly System.Windows.Forms.NumericUpDown numPid;

        public Department() : base("部门管理")
        {
            txtCode = Txt("部门编号");
            txtName = Txt("部门名称", "", 160);
            numPid = Num("上级ID", 0);
            // The extra arguments pair each result code from AddDepartment with its tip: "2" empty
            // code, "3" code already exists, "4" empty name.
            Btn("增加", () => Result(bll.AddDepartment(Model()), "增加成功！", "2", "部门编号不能为空！", "3", "部门编号已存在！", "4", "部门名称不能为空！"));
            // The ID comes from the selected row, not from the inputs, so a row must be picked
            // before an edit can go through.
            Btn("修改", () => { var m = Model(); m.ID = Convert.ToInt32(MustRow()["ID"]); Result(bll.UpdateDepartment(m), "修改成功！"); });
            Btn("删除", () => { int id = Convert.ToInt32(MustRow()["ID"]); if (Ask("确定删除该部门？")) Result(bll.DeleteDepartment(id), "删除成功！"); });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetDepartment());
        }

        DepartmentModel Model() => new DepartmentModel { Code = txtCode.Text.Trim(), Name = txtName.Text.Trim(), Pid = (int)numPid.Value };

        protected override void Picked()
        {
            txtCode.Text = Cell("DeptNO"); txtName.Text = Cell("DeptName");
            // A blank or non-numeric PID parses to 0, and a negative one is raised to 0, so the
            // up-down is never set below zero.
            int.TryParse(Cell("PID"), out int p); numPid.Value = Math.Max(0, p);
        }
    }
}
