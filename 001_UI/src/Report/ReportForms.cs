using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace UI.Report
{
    /// <summary>收费汇总表格的一行：两组“名称：数值”。</summary>
    public class PayTypeSumData
    {
        public string PayType1 { get; set; }
        public decimal Sum1 { get; set; }
        public string PayType2 { get; set; }
        public decimal Sum2 { get; set; }
    }

    /// <summary>把表格导出为 Excel 可打开的文本表（制表符分隔，表头为列标题）。</summary>
    public class ExportExcel : Form
    {
        readonly DataGridView grid;
        public ExportExcel(DataGridView grid) { this.grid = grid; Text = "导出Excel"; }

        public void Export(string file)
        {
            // Only visible columns are exported, in column-collection order rather than on-screen
            // display order; cells are looked up by that same Index.
            var cols = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            var sb = new StringBuilder(string.Join("\t", cols.Select(c => c.HeaderText)) + "\r\n");
            foreach (DataGridViewRow r in grid.Rows)
                if (!r.IsNewRow) sb.Append(string.Join("\t", cols.Select(c => Convert.ToString(r.Cells[c.Index].Value))) + "\r\n");
            // The file is UTF-16 tab-separated text under an .xls name, which keeps the Chinese
            // headers readable when Excel opens it.
            File.WriteAllText(file, sb.ToString(), Encoding.Unicode);
        }

        /// <summary>
        /// The form exists only to host the save dialog: it exports once when shown, then closes
        /// itself, so cancelling writes nothing.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            using (var dlg = new SaveFileDialog { Filter = "Excel|*.xls", FileName = "Report.xls" })
                if (dlg.ShowDialog(this) == DialogResult.OK) Export(dlg.FileName);
            Close();
        }
    }
}

namespace UI.PrintReport
{
    /// <summary>车辆收费明细的打印预览：报表查看器显示给定的数据。</summary>
    public class CarChargeReport : Form
    {
        public CrystalReportViewer Viewer { get; } = new CrystalReportViewer { Dock = DockStyle.Fill };
        public CarChargeReport(DataSet ds)
        {
            Text = "车辆收费报表";
            ReportDocument report = new ReportDocument();
            report.SetDataSource(ds);
            Viewer.ReportSource = report;
            Controls.Add(Viewer);
        }
    }
}

namespace UI.CrystalReport
{
    /// <summary>车辆收费统计报表：按查询条件（出场记录，含已归档的）重新查询，报表查看器显示查得的记录。</summary>
    public class CarCharge : Form
    {
        public CrystalReportViewer Viewer { get; } = new CrystalReportViewer { Dock = DockStyle.Fill };
        public CarCharge(string strWhere, SqlParameter[] parameters)
        {
            Text = "车辆收费统计";
            // 早于任何归档日期：查 VStatistics（未归档与已归档的出场记录）
            DataTable dt = new BLL.IssueCardBLL().GetWhereCarCharge(strWhere, DateTime.MinValue).Tables[0];
            string[] cols = { "InOperator", "OutOperator", "CardType", "CardNO", "CPH", "InTime", "OutTime", "SFJE", "Balance", "YSJE", "FreeReason", "OutGateName", "OvertimeSFJE" };
            ReportDocument report = new ReportDocument();
            // Only listed columns that exist are kept, in this array's order, so an absent column
            // is dropped instead of throwing.
            report.SetDataSource(dt.DefaultView.ToTable(false, cols.Where(c => dt.Columns.Contains(c)).ToArray()));
            Viewer.ReportSource = report;
            Controls.Add(Viewer);
        }
    }
}
