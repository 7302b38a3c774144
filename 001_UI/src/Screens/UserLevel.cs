using System;
using System.Windows.Forms;
using BLL;

namespace UI.Level
{
    /// <summary>用户管理：操作员列表，改其权限组、清空密码、删除。</summary>
    public class UserLevel : ScreenForm
    {
        readonly LeveGroupBLL bll = new LeveGroupBLL();
        readonly ComboBox cboGroup;

        public UserLevel() : base("用户管理")
        {
            cboGroup = Cbo("权限组", bll.GetLevel().Tables[0], "GroupName", "GroupNo");
            // Id() throws first when no row is selected, so UpdateLevel is never called without
            // one.
            Btn("修改权限", () => Result(bll.UpdateLevel(Id(), Convert.ToInt32(cboGroup.SelectedValue)), "修改成功！"));
            // MustRow comes before Ask, so a missing selection shows a tip instead of a
            // confirmation.
            Btn("清空密码", () => { MustRow(); if (Ask("确定清空该操作员的密码？")) Result(bll.ClearPassWord(Cell("UserNO")), "密码已清空！"); });
            Btn("删除", () =>
            {
                // Compares UserNO with the logged-in card, so the current operator cannot be
                // deleted.
                if (Cell("UserNO") == PubValUser) { Tip("不能删除当前登录的操作员！"); return; }
                int id = Id();
                if (Ask("确定删除该操作员？")) Result(bll.DeleteUser(id), "删除成功！");
            });
            Btn("退出", Close);
            Reload = () => Bind(bll.GetUser());
        }

        static string PubValUser => Model.PubVal.sUserCard;
        int Id() => Convert.ToInt32(MustRow()["ID"]);

        protected override void Picked()
        {
            // Takes the first non-empty of the two columns, whichever the user table provides.
            foreach (var col in new[] { "UserLevel", "PermissionGroups" })
                if (Cell(col) != "") { cboGroup.SelectedValue = Convert.ToInt32(Cell(col)); break; }
        }
    }
}
