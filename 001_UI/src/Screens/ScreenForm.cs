using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 管理窗口的公共窗体：上方一排输入框和按钮，下方表格。
    /// 每个按钮都在保护中运行，出错时提示而不关闭程序。
    /// </summary>
    public class ScreenForm : Form
    {
        /// <summary>
        /// Defaults are read-only, single full-row selection and no add-row. Editing screens change
        /// these after construction.
        /// </summary>
        public readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        public readonly FlowLayoutPanel Bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
        /// <summary>填充表格：加载时和每次修改后运行。</summary>
        protected Action Reload;
        /// <summary>
        /// True only while Bind replaces the DataSource, so rebinding never triggers Picked.
        /// </summary>
        bool binding;

        public ScreenForm() : this("") { }
        protected ScreenForm(string title, bool grid = true)
        {
            Text = title;
            // The form has a binding context from the start, so combo boxes bound in subclass
            // constructors can be read there.
            BindingContext = new BindingContext();
            StartPosition = FormStartPosition.CenterScreen;
            // Grid screens open at 960×600, input-only screens at 480×320.
            Size = grid ? new Size(960, 600) : new Size(480, 320);
            // Picked runs only for user selection: the grid must have focus and no rebinding may
            // be in progress.
            if (grid) { Controls.Add(Grid); Grid.SelectionChanged += (s, e) => { if (Grid.Focused && !binding) Picked(); }; }
            else Bar.Dock = DockStyle.Fill;
            // Added after Grid on purpose. The last-added control docks first, so Bar takes the
            // top and Grid fills the rest.
            Controls.Add(Bar);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subclass constructors assign Reload and finish before OnLoad, so the first fill
            // happens here.
            Run(Reload);
        }

        /// <summary>用户选中表格一行时调用：各窗口把该行复制到输入框（重新填充表格时不调用）。</summary>
        protected virtual void Picked() { }

        protected T Add<T>(string label, T c, int width = 120) where T : Control
        {
            if (!string.IsNullOrEmpty(label)) Bar.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            c.Width = width;
            Bar.Controls.Add(c);
            return c;
        }
        protected TextBox Txt(string label, string value = "", int width = 120) => Add(label, new TextBox { Text = value }, width);
        protected DateTimePicker Date(string label, DateTime value, bool time = true) => Add(label, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = time ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd", Value = value }, time ? 140 : 100);
        /// <summary>
        /// Maximum is set before Value and Value is clamped, so a start value above 100 or above
        /// max does not throw. Minimum stays 0.
        /// </summary>
        protected NumericUpDown Num(string label, decimal value, decimal max = 100000, int places = 0) => Add(label, new NumericUpDown { Maximum = max, DecimalPlaces = places, Value = Math.Min(value, max) }, 80);
        protected CheckBox Chk(string text, bool value = false) => Add("", new CheckBox { Text = text, Checked = value, AutoSize = true }, 20);
        protected ComboBox Cbo(string label, DataTable source, string display, string value, int width = 120)
        {
            var c = Add(label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, width);
            // Members are set before DataSource so the first bind already shows the right columns.
            c.DisplayMember = display; c.ValueMember = value; c.DataSource = source;
            return c;
        }
        protected ComboBox Cbo(string label, params string[] items)
        {
            var c = Add(label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 100);
            c.Items.AddRange(items);
            // A non-empty list starts at index 0, so SelectedIndex is never -1 there.
            if (items.Length > 0) c.SelectedIndex = 0;
            return c;
        }
        public Button Btn(string text, Action click)
        {
            var b = new Button { Text = text, AutoSize = true };
            // Clicks go through Run, so an exception becomes a tip and the form stays open.
            b.Click += (s, e) => Run(click);
            Bar.Controls.Add(b);
            return b;
        }
        /// <summary>输入栏另起一行。</summary>
        protected void Br() { if (Bar.Controls.Count > 0) Bar.SetFlowBreak(Bar.Controls[Bar.Controls.Count - 1], true); }

        protected void Run(Action a)
        {
            // A null action, such as an unassigned Reload, does nothing.
            if (a == null) return;
            try { a(); }
            catch (Exception ex) { Tip(ex.Message); }
        }
        protected void Bind(object data)
        {
            binding = true;
            // A DataSet binds its first table, or clears the grid when it has none. Anything else
            // binds as given.
            try { Grid.DataSource = data is DataSet ds ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : data; }
            finally { binding = false; }
        }
        public DataTable Data => Grid.DataSource as DataTable;
        protected DataRow Row => (Grid.CurrentRow?.DataBoundItem as DataRowView)?.Row;
        /// <summary>
        /// Returns empty for no selection, a missing column or a DBNull value.
        /// </summary>
        protected string Cell(string col) => Row != null && Row.Table.Columns.Contains(col) ? Row[col].ToString() : "";
        protected DataRow MustRow()
        {
            // Thrown inside Run, this stops the action and shows the message as a tip.
            if (Row == null) throw new InvalidOperationException("请先选择一行记录！");
            return Row;
        }
        protected void Tip(string s) { if (Visible) MessageBox.Show(this, s, "提示"); }
        /// <summary>
        /// While the form is hidden, Ask returns true without asking.
        /// </summary>
        protected bool Ask(string s) => !Visible || MessageBox.Show(this, s, "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        /// <summary>提示 BLL 返回码对应的信息；返回码大于 0 为成功，返回 true。</summary>
        protected bool Result(int rc, string ok, params string[] codes)
        {
            // codes holds pairs of return code and message, e.g. ("-1", "msg"): rc -1 shows msg
            // and returns false. An odd trailing item is ignored.
            for (int i = 0; i + 1 < codes.Length; i += 2)
                if (codes[i] == rc.ToString()) { Tip(codes[i + 1]); return false; }
            Tip(rc > 0 ? ok : "操作失败！");
            // Only success refreshes the grid.
            if (rc > 0) Run(Reload);
            return rc > 0;
        }
        /// <summary>给 BLL 查询方法的条件字符串加引号。</summary>
        protected static string Q(string s) => "'" + (s ?? "").Replace("'", "''") + "'";
        /// <summary>
        /// Seconds are kept, so an end time of 23:59:59 still includes the last minute of the day.
        /// </summary>
        protected static string D(DateTime d) => Q(d.ToString("yyyy-MM-dd HH:mm:ss"));
        /// <summary>
        /// 设置向导的一步（Model.PubVal.MenuXD == 1）：上一步/下一步按钮为 MainFormBLL.SystemXD 设置 MenuJD；
        /// 以其他方式关闭则结束向导（MenuJD 4）。
        /// </summary>
        protected void GuideStep(int step)
        {
            if (Model.PubVal.MenuXD != 1) return;
            // Step 0 has no previous step.
            if (step > 0) Btn("上一步", () => { Model.PubVal.MenuJD = step - 1; Close(); });
            Btn("下一步", () => { Model.PubVal.MenuJD = step + 1; Close(); });
            // The buttons change MenuJD before Close. Only a close by other means still sees step
            // here and ends the wizard with 4.
            FormClosed += (s, e) => { if (Model.PubVal.MenuJD == step) Model.PubVal.MenuJD = 4; };
        }
        /// <summary>新建实体，所有日期设为当前时间（数据库不接受 DateTime.MinValue）。</summary>
        protected static T New<T>() where T : new()
        {
            var m = new T();
            foreach (var p in typeof(T).GetProperties())
                if (p.PropertyType == typeof(DateTime) && p.CanWrite) p.SetValue(m, DateTime.Now);
            return m;
        }
        /// <summary>登录时比较的密码形式（SYBEVAN.CR.UserMd5）。</summary>
        protected static string Md5(string s) => SYBEVAN.CR.UserMd5(s);
        protected static void Log(string menu, string text) => BLL.OptLogBLL.Instance.Add(menu, text);

        /// <summary>把表格各行导出到用户选择的 CSV 文件。</summary>
        protected void Export()
        {
            // Nothing is exported unless the grid holds a DataTable.
            if (Data == null) return;
            using (var d = new SaveFileDialog { Filter = "CSV(*.csv)|*.csv", FileName = Text + ".csv" })
                if (d.ShowDialog(this) == DialogResult.OK) { WriteCsv(Data, d.FileName); Tip("导出成功！"); }
        }
        public static void WriteCsv(DataTable t, string file)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(",", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            // Header names are written unquoted. Each value is quoted with inner quotes doubled,
            // e.g. a"b becomes "a""b".
            foreach (DataRow r in t.Rows) sb.AppendLine(string.Join(",", r.ItemArray.Select(v => "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\"")));
            // Encoding.UTF8 writes a byte-order mark, so readers can detect the Chinese text.
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
        }
    }

    /// <summary>报表：按时间范围和关键字在表格中查询，并可导出。</summary>
    public class ReportForm : ScreenForm
    {
        public readonly DateTimePicker From, To;
        public readonly TextBox Key;
        /// <param name="query">按（开始时间、结束时间、关键字）查询的记录</param>
        protected ReportForm(string title, string keyLabel, Func<DateTime, DateTime, string, object> query, int days = 30) : base(title)
        {
            // From starts at midnight, days back. With 30 days the range runs from thirty days ago
            // 00:00 to today 23:59:59.
            From = Date("从", DateTime.Today.AddDays(-days));
            To = Date("到", DateTime.Today.AddDays(1).AddSeconds(-1));
            // A null keyLabel shows no keyword box, and the query always gets an empty keyword.
            Key = keyLabel == null ? null : Txt(keyLabel);
            // Picker values and the trimmed keyword are read at each query, not at construction.
            Reload = () => Bind(query(From.Value, To.Value, Key?.Text.Trim() ?? ""));
            Btn("查询", () => Reload());
            Btn("导出", Export);
            Btn("退出", Close);
        }
    }
}
