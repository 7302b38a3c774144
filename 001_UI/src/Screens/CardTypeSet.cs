using System.Data;
using BLL;

namespace UI.Card
{
    /// <summary>卡型设置：改各卡类的显示名称与是否启用，保存到 MYCardType。</summary>
    public class CardTypeSet : ScreenForm
    {
        readonly CardTypeSetBLL bll = new CardTypeSetBLL();

        public CardTypeSet() : base("卡型设置")
        {
            Grid.ReadOnly = false;
            Btn("保存", Save);
            Btn("退出", Close);
            Reload = () =>
            {
                Bind(bll.GetCardType());
                // Only the name and Enabled columns stay editable.
                foreach (System.Windows.Forms.DataGridViewColumn c in Grid.Columns) c.ReadOnly = c.Name != "CardType" && c.Name != "Enabled";
            };
        }

        public void Save()
        {
            // Commits the cell still being edited, so Data holds it before the checks run.
            Grid.EndEdit();
            foreach (DataRow r in Data.Rows)
                if (r["CardType"].ToString().Trim() == "") { Tip("卡类名称不能为空！"); return; }
            bll.UpdateCardType(Data);
            Log("卡型设置", "保存");
            Tip("保存成功！");
            Run(Reload);
        }
    }
}
