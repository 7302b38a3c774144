using System;
using System.Data;
using System.Windows.Forms;
using BLL;
using Model;

namespace UI.Level
{
    /// <summary>权限设置：权限组的增、改、删，及所选组对各菜单的授权/取消（MYQUANXIANSET.ValidMark）。</summary>
    public class AddLevel : ScreenForm
    {
        readonly LeveGroupBLL bll = new LeveGroupBLL();
        readonly TextBox txtName, txtRemark;
        readonly ComboBox cboGroup;
        readonly DataGridView grdMenu = new DataGridView { Dock = DockStyle.Right, Width = 380, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public AddLevel() : base("权限设置")
        {
            txtName = Txt("组名");
            txtRemark = Txt("备注", "", 160);
            Btn("增加组", () =>
            {
                if (txtName.Text.Trim() == "") { Tip("组名不能为空！"); return; }
                // Exists returns a count, so any value above zero means the trimmed name is
                // already taken.
                if (bll.Exists(txtName.Text.Trim()) > 0) { Tip("该权限组已存在！"); return; }
                Result(bll.Add(new GroupModel { GroupName = txtName.Text.Trim(), Remarks = txtRemark.Text.Trim() }), "增加成功！");
            });
            Btn("修改组", () => Result(bll.Update(new GroupModel { GroupNo = No(), GroupName = txtName.Text.Trim(), Remarks = txtRemark.Text.Trim() }), "修改成功！"));
            // The group number is read before asking, so the row that is deleted is the one
            // selected when the button was pressed.
            Btn("删除组", () => { int no = No(); if (Ask("确定删除该权限组？")) Result(bll.Delete(no), "删除成功！"); });
            Br();
            cboGroup = Cbo("菜单授权给", bll.GetLevel().Tables[0], "GroupName", "GroupNo");
            Btn("授权", () => Grant(0));
            Btn("取消授权", () => Grant(1));
            Btn("退出", Close);
            Controls.Add(grdMenu);
            // Z-order sets docking order: the control brought to front last is docked last, so
            // Grid gets the space grdMenu leaves.
            grdMenu.BringToFront(); Grid.BringToFront();
            Reload = () => { Bind(bll.GetLevel()); grdMenu.DataSource = bll.GetQLevel().Tables[0]; };
        }

        int No() => Convert.ToInt32(MustRow()["GroupNo"]);

        /// <summary>Tag 0 adds the group to the menu's rights, 1 removes it.</summary>
        public void Grant(int tag)
        {
            var menu = (grdMenu.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            // Both a menu row and a group are required, because the update is keyed on menu name
            // and group number.
            if (menu == null || cboGroup.SelectedValue == null) { Tip("请选择菜单和权限组！"); return; }
            bll.UpdateLever(menu["MenuName"].ToString(), Convert.ToInt32(cboGroup.SelectedValue), tag);
            // Re-queried so the menu grid shows the rights as now stored.
            grdMenu.DataSource = bll.GetQLevel().Tables[0];
            Tip("保存成功！");
        }

        protected override void Picked() { txtName.Text = Cell("GroupName"); txtRemark.Text = Cell("Remarks"); }
    }
}
