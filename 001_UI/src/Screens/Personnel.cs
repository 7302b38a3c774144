using System;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Personnel
{
    /// <summary>人员管理：人员资料的增、改、删（MYJIBENZILIAO）；职务为操作员/财务时 BLL 同时建操作员。</summary>
    public class Personnel : ScreenForm
    {
        readonly PersonnelBLL bll = new PersonnelBLL();
        readonly TextBox txtNo, txtName, txtTel, txtMob, txtCPH, txtAddr;
        readonly ComboBox cboSex, cboDept, cboJob;

        public Personnel() : base("人员管理")
        {
            txtNo = Txt("编号", "", 80);
            txtName = Txt("姓名", "", 90);
            cboSex = Cbo("性别", "男", "女");
            cboDept = Cbo("部门", new DepartmentBLL().GetDepartment().Tables[0], "DeptName", "DeptName");
            // An empty job adds a plain person with no operator account.
            cboJob = Cbo("职务", "", "操作员", "财务");
            Br();
            txtTel = Txt("电话", "", 100);
            txtMob = Txt("手机", "", 100);
            txtCPH = Txt("车牌", "", 90);
            txtAddr = Txt("地址", "", 160);
            Br();
            Btn("增加", () => Save(bll.PersonnelAdd(Model())));
            // A row must be selected. Its ID is taken from the row, or 0 if unreadable, while
            // every other field comes from the inputs.
            Btn("修改", () => { MustRow(); var m = Model(); int.TryParse(Cell("ID"), out int id); m.ID = id; Save(bll.PersonnelUpdate(m)); });
            Btn("删除", () =>
            {
                string id = MustRow()["UserNO"].ToString();
                // A person who still has an issued card can't be deleted.
                if (bll.GetIsFaxing(Cell("UserNO")) > 0) { Tip("该人员已发行卡片，请先注销卡片！"); return; }
                if (Ask("确定删除该人员？")) Result(bll.PersonnelDelete(id), "删除成功！");
            });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetPersonnel());
        }

        /// <summary>
        /// Codes 5 and 2 both mean an empty number, 3 a duplicate number and 4 an empty name.
        /// </summary>
        void Save(int rc) => Result(rc, "保存成功！", "5", "人员编号不能为空！", "2", "人员编号不能为空！", "3", "人员编号已存在！", "4", "姓名不能为空！");

        /// <summary>
        /// Birth date and work time aren't on this screen and are set to today. The plate is stored
        /// upper-case.
        /// </summary>
        PersonnelModel Model() => new PersonnelModel
        {
            UserNO = txtNo.Text.Trim(), UserName = txtName.Text.Trim(), Sex = cboSex.Text, DeptName = cboDept.Text, Job = cboJob.Text,
            TelNumber = txtTel.Text.Trim(), MobNumber = txtMob.Text.Trim(), CPH = txtCPH.Text.Trim().ToUpper(), HomeAddress = txtAddr.Text.Trim(),
            BirthDate = DateTime.Today, WorkTime = DateTime.Today
        };

        protected override void Picked()
        {
            txtNo.Text = Cell("UserNO"); txtName.Text = Cell("UserName"); cboSex.Text = Cell("Sex"); cboDept.Text = Cell("DeptName");
            txtTel.Text = Cell("TelNumber"); txtMob.Text = Cell("MobNumber"); txtCPH.Text = Cell("CPH"); txtAddr.Text = Cell("HomeAddress");
        }
    }
}
