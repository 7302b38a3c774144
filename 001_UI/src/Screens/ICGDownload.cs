using BLL;

namespace UI.Card
{
    /// <summary>挂失下载：列出已挂失未下载（状态 1）的卡，下载后置为挂失已下载（JJCTICLOST，0）。</summary>
    public class ICGDownload : ScreenForm
    {
        protected readonly IssueCardBLL bll = new IssueCardBLL();

        public ICGDownload() : this("挂失下载", "1", 0) { }
        protected ICGDownload(string title, string state, int resume) : base(title)
        {
            Btn("下载全部", () =>
            {
                int n = 0;
                foreach (System.Data.DataRow r in Data.Rows) { bll.UpdateICLost(r["CardNO"].ToString(), resume); n++; }
                Log(title, n + " 张");
                Tip("已下载 " + n + " 张卡。");
                Run(Reload);
            });
            Btn("刷新", () => Reload());
            Btn("退出", Close);
            Reload = () => Bind(bll.GetRLost(state));
        }
    }
}
