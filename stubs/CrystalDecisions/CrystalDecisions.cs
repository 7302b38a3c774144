// Stand-in for Crystal Reports (CrystalDecisions) for this project: a report document that
// loads no report engine and keeps the data it is given, and a viewer that shows that data
// in a plain grid.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum OpenReportMethod { OpenReportByDefault }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        public string FileName { get; private set; }
        public object DataSource { get; private set; }
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        public void Load(string filename) => FileName = filename;
        public void Load(string filename, OpenReportMethod method) => FileName = filename;
        public void SetDataSource(object dataSource) => DataSource = dataSource;
        public void SetParameterValue(string name, object val) => Parameters[name] = val;
        public void Close() => DataSource = null;
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object source;

        public CrystalReportViewer() { Controls.Add(grid); }

        public object ReportSource
        {
            get => source;
            set { source = value; RefreshReport(); }
        }

        public void RefreshReport()
        {
            var data = (source as CrystalReports.Engine.ReportDocument)?.DataSource;
            if (data is System.Data.DataSet ds && ds.Tables.Count > 0) data = ds.Tables[0];
            grid.DataSource = data;
        }
    }
}
