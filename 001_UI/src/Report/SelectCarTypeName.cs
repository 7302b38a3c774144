/*
 * Shows a query dialog for vehicle exit records. The user ticks rows in a field grid, picks an
 * operator and a value for each, and sets a date range. When the user runs the query, a
 * WHERE-style string is built from the OutTime range and the ticked rows, then passed with any
 * CarKey value to the delegate supplied at construction, and the form closes. Named schemes store
 * the ticked rows and dates through ReportSchemeBLL, and picking a scheme fills them back in. A
 * floating combo box sits over the value cell, offers values read for that field, and copies its
 * text into the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;
using System.Data.OleDb;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UI.Report
{
    public class SelectCarTypeName : MaterialSkin.Controls.MaterialForm
    {
        /// <summary>
        /// 特殊数据变化时引发的委托
        /// </summary>
        /// <param name="where"></param>
        /// <param name="key"></param>
        public delegate void SelectCarTypeNameHandler(String where, String key);

        /// <summary>
        /// Set once in the constructor and invoked only by btnSelect_Click; it may be null, and the
        /// form still closes in that case.
        /// </summary>
        private SelectCarTypeNameHandler SelectPersonnelDataHandler;       
        /// <summary>
        /// Every event handler below catches its exception, records the message and stack trace
        /// here under the handler's name, then shows a message box.
        /// </summary>
        BLL.OptLogBLL log = new BLL.OptLogBLL();

        /// <summary>
        /// Supplies the saved grid rows (GetSavedQuery) and the distinct values offered in the
        /// value drop-down (GetQueryValue).
        /// </summary>
        BLL.IssueCardBLL bll = new BLL.IssueCardBLL();
        /// <summary>
        /// Grid rows, matched to the designer columns by DataPropertyName: Selected, ShowField,
        /// RealField, OP, SearchValue and DataType.
        /// </summary>
        DataTable tblQuery = new DataTable();
        /// <summary>
        /// Operator lookup for the OP column: Keys holds the operator text put into the condition
        /// string, and Value holds the localized label the user sees.
        /// </summary>
        DataTable tblOP = new DataTable();
        /// <summary>
        /// Stays false while Load binds cbScheme, so the SelectedIndexChanged events raised by that
        /// binding do not load a scheme. Load sets it to true, and nothing sets it back.
        /// </summary>
        bool cbScheSeletedCount = false;
        /// <summary>
        /// These strings are filled by LanuageSet; the operator labels must be filled before Load
        /// adds the rows of tblOP.
        /// </summary>
        string strEqual = "";
        string strContain = "";
        string strNotEqual = "";
        string strGreaterEqual = "";
        string strLessEqual = "";
        string strCaption = "";
        string strDeleteAsk = "";
        string strDeleted = "";
        string strDeleteFailed = "";
        string strOverwriteAsk = "";
        string strSaved = "";
        string strSaveFailed = "";
        /// <summary>
        /// Holds the last value list bound to comboBox1 for a non-CarKey field.
        /// </summary>
        DataTable tblSelectValue = new DataTable();

   public SelectCarTypeName(SelectCarTypeNameHandler _selectPersonnelDataHandler)
        {
            // The handler is stored before InitializeComponent runs, so it is in place before any
            // event can fire.
            SelectPersonnelDataHandler = _selectPersonnelDataHandler;
            InitializeComponent();
            // Moving comboBox1 into the grid's own Controls makes its Location use grid
            // coordinates, which is the space GetCellDisplayRectangle returns, so the box can sit
            // exactly over a cell.
            dgvQuery.Controls.Add(comboBox1);
            // Handling DataError with an empty body keeps the grid from showing its default error
            // dialog, for example when a bound OP value has no matching Keys row in tblOP.
            dgvQuery.DataError +=
                   new DataGridViewDataErrorEventHandler(
                       (object sender, DataGridViewDataErrorEventArgs e) =>
                       {
                           return;
                       });
        }
        
        private void SelectCancel_Load(object sender, EventArgs e)
        {
            // Must run first, because the tblOP rows added next take their labels from the strings
            // it fills.
            LanuageSet();
            comboBox1.DisplayMember = "fieldvalue";
            comboBox1.ValueMember = "fieldvalue";
           //查询条件下拉列表
            tblOP.Columns.Add("Keys");
            tblOP.Columns.Add("Value");
            // Five operators are offered. "like" is special-cased in btnSelect_Click, which wraps
            // the value in % signs.
            tblOP.Rows.Add(new string[] { "=", strEqual });
            tblOP.Rows.Add(new string[] { "like", strContain });
            tblOP.Rows.Add(new string[] { "!=", strNotEqual });
            tblOP.Rows.Add(new string[] { ">=", strGreaterEqual });
            tblOP.Rows.Add(new string[] { "<=", strLessEqual });

            //查询条件绑定
            DataGridViewComboBoxColumn cbc = dgvQuery.Columns["OP"] as DataGridViewComboBoxColumn;
            cbc.Name = "OP";
            cbc.DataPropertyName = "OP";
            cbc.DataSource = tblOP;
            cbc.DisplayMember = "Value";
            cbc.ValueMember = "Keys";

            //绑定默认查询条件
            this.dgvQuery.AutoGenerateColumns = false;

            // Loads the saved grid rows for the window whose name matches this form's Name,
            // restricted to currentShow=0 and the current language.
            tblQuery = bll.GetSavedQuery(" window='" + this.Name + "' and currentShow=0", Model.PubVal.Language).Tables[0];
            if (tblQuery.Rows.ToString() != "0")
            {
                this.dgvQuery.DataSource = tblQuery;
            }

            // The start date defaults to one month before today; the end picker keeps its own
            // default.
            dtpCarIssueDate.Text = DateTime.Now.AddMonths(-1).ToString();
            dtpCarIssueDate.Format = DateTimePickerFormat.Custom;
            dtpCarIssueDate.CustomFormat = "yyyy-MM-dd"; //自定义格式
            BLL.ReportSchemeBLL reportSchemeBLL = new BLL.ReportSchemeBLL();
            cbScheme.DataSource = reportSchemeBLL.CancelSelectSchemeName();
            cbScheme.DisplayMember = "SchName";
            // No scheme is preselected. The flag is only set after binding, so these changes do
            // not trigger a load.
            cbScheme.SelectedIndex = -1;
            cbScheSeletedCount = true;
        }

        /// <summary>
        /// 语言设置
        /// </summary>
        private void LanuageSet()
        {
            strEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str23");
            strContain = UI.Language.LanguageXML.GetName("DoorReportSet/str24");
            strNotEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str25");
            strGreaterEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str26");
            strLessEqual = UI.Language.LanguageXML.GetName("DoorReportSet/str27");
            label21.Text= UI.Language.LanguageXML.GetName("DoorReportSet/str28");
            btSelect.Text= UI.Language.LanguageXML.GetName("DoorReportSet/str29");
            btDelete.Text= UI.Language.LanguageXML.GetName("DoorReportSet/str30");
            btnSelect.Text= UI.Language.LanguageXML.GetName("DoorReportSet/str31");
            button1.Text = UI.Language.LanguageXML.GetName("DoorReportSet/str32");
            strCaption = UI.Language.LanguageXML.GetName("DoorReportSet/str33");
            strDeleteAsk= UI.Language.LanguageXML.GetName("DoorReportSet/str37");
            strDeleted = UI.Language.LanguageXML.GetName("DoorReportSet/str38");
            strDeleteFailed = UI.Language.LanguageXML.GetName("DoorReportSet/str39");
            strOverwriteAsk = UI.Language.LanguageXML.GetName("DoorReportSet/str34");
            strSaved = UI.Language.LanguageXML.GetName("DoorReportSet/str35");
            strSaveFailed = UI.Language.LanguageXML.GetName("DoorReportSet/str36");
        }

        /// <summary>
        /// Saves the ticked rows and both dates under the name typed in cbScheme. An empty name
        /// does nothing.
        /// </summary>
        private void btSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cbScheme.Text))
                {
                    return;
                }

                System.Data.DataTable dtWhere = new System.Data.DataTable();
                dtWhere.Columns.Add("Fildsstr", typeof(string));
                dtWhere.Columns.Add("Operationalstr", typeof(string));
                dtWhere.Columns.Add("Valuesstr", typeof(string));

                // Each ticked row becomes one dtWhere row holding its ShowField text (cell 1), its
                // OP key (cell 3) and its value (cell 4). The display name is stored, not
                // RealField, and cbScheme_SelectedIndexChanged matches against it the same way.
                for (int i = 0; i < dgvQuery.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dgvQuery.Rows[i].Cells[0].Value.ToString()))
                    {
                        if (Convert.ToBoolean(dgvQuery.Rows[i].Cells[0].Value) == true)
                        {
                            DataRow rowselect = dtWhere.NewRow();
                            rowselect["Fildsstr"] = dgvQuery.Rows[i].Cells[1].Value;
                            rowselect["Operationalstr"] = dgvQuery.Rows[i].Cells[3].Value;
                            rowselect["Valuesstr"] = dgvQuery.Rows[i].Cells[4].Value;
                            dtWhere.Rows.Add(rowselect);
                        }
                    }
                }

                BLL.ReportSchemeBLL reportSchemeBLL = new BLL.ReportSchemeBLL();
                //判断方案名是否存在
                if (reportSchemeBLL.CancelSelectSchemeName(cbScheme.Text))
                {
                    if (MessageBox.Show(strOverwriteAsk, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                        // Both dates are passed as DateTime.ToString() text in the current
                        // culture, and cbScheme_SelectedIndexChanged reads them back into the
                        // pickers as text.
                        bool saved = reportSchemeBLL.CancelInsertSchem(dtWhere, dtpCarIssueDate.Value.ToString(), dateTimePicker1.Value.ToString(), cbScheme.Text);
                        if (saved)
                        {
                            MessageBox.Show(strSaved, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cbScheme.DataSource = reportSchemeBLL.CancelSelectSchemeName();
                            cbScheme.DisplayMember = "SchName";
                        }
                        else
                        {
                            MessageBox.Show(strSaveFailed, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    bool saved = reportSchemeBLL.CancelInsertSchem(dtWhere, dtpCarIssueDate.Value.ToString(), dateTimePicker1.Value.ToString(), cbScheme.Text);
                    if (saved)
                    {
                        MessageBox.Show(strSaved, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cbScheme.DataSource = reportSchemeBLL.CancelSelectSchemeName();
                        cbScheme.DisplayMember = "SchName";
                        cbScheSeletedCount = true;
                    }
                    else
                    {
                        MessageBox.Show(strSaveFailed, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception Err)
            {
                log.Add(this.Text + ":btSelect_Click", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message + "\r\nbtSelect_Click", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 方案名称内容改变前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbScheme_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops the keystroke whenever UI.CR.CR.ValidText rejects it, so such characters never
            // reach the scheme name used by the save, load and delete calls.
            if (!UI.CR.CR.ValidText(e.KeyChar, "'", true)) e.Handled = true;
        }

        /// <summary>
        /// 方案名称改变后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped while Load is still binding the list.
                if (cbScheSeletedCount == true)
                {
                    BLL.ReportSchemeBLL reportSchemeBLL = new BLL.ReportSchemeBLL();
                    string test = cbScheme.Text;
                    if (!string.IsNullOrEmpty(cbScheme.Text.ToString()))
                    {
                        DataTable dt = reportSchemeBLL.CancelSelectSchemeInfo(cbScheme.Text.ToString());
                        if (dt != null)
                        {
                            // Both dates are read from the first row of the scheme table only;
                            // columns 5 and 6 hold the start and end.
                            dtpCarIssueDate.Text = dt.Rows[0][5].ToString();
                            dateTimePicker1.Text = dt.Rows[0][6].ToString();
                            for (int i = 0; i < dgvQuery.Rows.Count; i++)
                            {
                                // Every grid row is unticked and its value cleared first, so
                                // fields missing from the scheme end up off. Their OP cell keeps
                                // whatever it held before.
                                dgvQuery.Rows[i].Cells[0].Value = false;
                                dgvQuery.Rows[i].Cells[4].Value = "";
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    // The ShowField text is compared, trimmed, with column 2 of
                                    // each scheme row. On a match, that row's OP and value are
                                    // restored and the row is ticked.
                                    if (dgvQuery.Rows[i].Cells[1].Value.ToString().Trim() == dt.Rows[j][2].ToString().Trim())
                                    {
                                        dgvQuery.Rows[i].Cells[3].Value = dt.Rows[j][3].ToString();
                                        dgvQuery.Rows[i].Cells[4].Value = dt.Rows[j][4].ToString().Trim();
                                        dgvQuery.Rows[i].Cells[0].Value = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                log.Add(this.Text + ":cbScheme_SelectedIndexChanged", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message + "\r\ncbScheme_SelectedIndexChanged", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       /// <summary>
       /// Builds the condition string, hands it to the delegate and closes the form.
       /// </summary>
       private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                string strWhere = @"";
              
                // Start is the start date at midnight in the current culture's default format. End
                // is the end date in yyyy-MM-dd plus 23:59:59, so the whole end day is included.
                // With both pickers on the same day, the range spans that single day from midnight
                // to 23:59:59.
                strWhere = string.Format(@"OutTime BETWEEN  '{0}' AND '{1} 23:59:59' ", dtpCarIssueDate.Value.Date, dateTimePicker1.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

                string sCarKeyValue = string.Empty;
                String sTmpValue = "";
                for (int i = 0; i < dgvQuery.Rows.Count; i++)
                {
                    // Only rows whose Selected cell text is "1" contribute.
                    if (dgvQuery.Rows[i].Cells["Selected"].Value.ToString() == "1")
                    {
                       
                        // The CarKey row is left out of the string, and its trimmed value goes out
                        // as the second argument. If several rows carry CarKey, the last one wins.
                        if (dgvQuery.Rows[i].Cells["RealField"].Value.ToString() == "CarKey")
                        {
                            sCarKeyValue = dgvQuery.Rows[i].Cells["SearchValue"].Value.ToString().Trim();
                        }
                        else
                        {
                            sTmpValue = dgvQuery.Rows[i].Cells["SearchValue"].Value.ToString().Trim();
                            // Always true once the date clause is in place, so each condition is
                            // joined with " and ".
                            if (strWhere != "")
                            {
                                strWhere = strWhere + " " + "and" + " ";
                            }
                            strWhere = strWhere + dgvQuery.Rows[i].Cells["RealField"].Value.ToString() + " ";
                            strWhere = strWhere + dgvQuery.Rows[i].Cells["OP"].Value.ToString() + " ";                        
                            // For numeric fields, the raw text is used only if it parses as an
                            // invariant decimal; otherwise 0 is used. For example, "12.5" gives
                            // "Field >= 12.5", while "1,000" or "abc" gives "Field = 0".
                            if (dgvQuery.Rows[i].Cells["DataType"].Value.ToString() == "i")
                            {
                                decimal dTmpValue;
                                strWhere = strWhere + (decimal.TryParse(sTmpValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dTmpValue) ? sTmpValue : "0");
                            }
                            else
                            {
                                // Single quotes are doubled inside the quoted literal, so O'Neil
                                // becomes 'O''Neil'. With like, the value is wrapped as '%abc%' to
                                // match anywhere in the field.
                                sTmpValue = sTmpValue.Replace("'", "''");
                                if (dgvQuery.Rows[i].Cells["OP"].Value.ToString() == "like")
                                {
                                    strWhere = strWhere + "'%" + sTmpValue + "%'";
                                }
                                else
                                {
                                    strWhere = strWhere + "'" + sTmpValue + "'";
                                }
                            }
                        }
                    }
                }

                if (SelectPersonnelDataHandler != null)
                {
                    // The form closes whether or not a handler was given.
                    SelectPersonnelDataHandler(strWhere, sCarKeyValue);
                }
                this.Close();
            }
            catch (Exception Err)
            {
                log.Add(this.Text+":btnSelect_Click", Err.Message+"\r\n"+Err.StackTrace);
                MessageBox.Show(Err.Message + "\r\nbtnSelect_Click", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes the scheme named in cbScheme only after the user confirms, then rebinds
                // the list so the deleted name disappears.
                if (MessageBox.Show(strDeleteAsk, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    BLL.ReportSchemeBLL reportSchemeBLL = new BLL.ReportSchemeBLL();
                    if (reportSchemeBLL.CancelDeleteScheme(cbScheme.Text))
                    {
                        MessageBox.Show(strDeleted, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cbScheme.DataSource = reportSchemeBLL.CancelSelectSchemeName();
                        cbScheme.DisplayMember = "SchName";
                        cbScheSeletedCount = true;
                    }
                    else
                    {
                        MessageBox.Show(strDeleteFailed, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception Err)
            {
                log.Add(this.Text+":btDelete_Click", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message + "\r\nbtDelete_Click", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //////////////////////////查询设置

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On any key except backspace (8), when no text is selected, the overlay is shown and
            // focused and the caret moves to the end, so typing appends. A typed apostrophe is
            // always discarded.
            if ((e.KeyChar != 8))
            {
                if (comboBox1.SelectedText.Length <= 0)
                {
                    comboBox1.Visible = true;
                    comboBox1.Focus();
                    comboBox1.SelectionStart = comboBox1.Text.Length;
                }
            }
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        private void comboBox1_Leave(object sender, EventArgs e)
        {
            // Hiding the overlay also stops comboBox1_TextChanged from writing further text into
            // the grid.
            comboBox1.Visible = false;
        }

        private void dgvQuery_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header clicks (row -1) are ignored, and only the SearchValue column (index 4)
                // opens the overlay.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex == 4)
                    {
                        // The value list is chosen by the row's RealField (cell 2), not by its
                        // display name.
                        InitComboBoxValues(e.RowIndex, dgvQuery.Rows[e.RowIndex].Cells[2].Value.ToString());

                        DataGridViewCell cell = dgvQuery.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // Places the combo box on the cell's visible rectangle in grid
                        // coordinates, made one pixel narrower than the cell.
                        System.Drawing.Rectangle rect = dgvQuery.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
                        comboBox1.Location = rect.Location;
                        comboBox1.Size = rect.Size;
                        comboBox1.Width = comboBox1.Width - 1;

                        // The text is set while the box is still hidden, so comboBox1_TextChanged
                        // does not write it back. Only the user's later edits reach the cell.
                        comboBox1.Text = dgvQuery.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
                        comboBox1.Visible = true;
                        comboBox1.Focus();
                    }
                }
            }
            catch (Exception Err)
            {
                log.Add(this.Text+":dgvQuery_CellMouseDown", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message + "\r\n(dgvQuery_CellMouseDown)", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 下拉列表值
        /// </summary>
        /// <param name="iRowIndex"></param>
        /// <param name="sRealField"></param>
        private void InitComboBoxValues(int iRowIndex, String sRealField)
        {
            try
            {
                // CarKey gets a fixed three-item list instead of values read from the database.
                if (sRealField == "CarKey")
                {
                    comboBox1.DataSource = new string[] { "车辆车型", "车辆颜色", "车辆车标" };
                }
                else
                {
                    // Offers the distinct values of the field from vMycargooutrecord rows with
                    // OutTime within the last month. This window is fixed and ignores the two date
                    // pickers.
                    string monthAgo = string.Format("{0:yyyy-MM-dd}", DateTime.Now.AddMonths(-1));

                    String strSql = " OutTime >=" + "'" + monthAgo + "'";
                    tblSelectValue = bll.GetQueryValue("vMycargooutrecord", sRealField, strSql).Tables[0];
                    comboBox1.DataSource = tblSelectValue;
                    comboBox1.DisplayMember = "fieldvalue";
                    comboBox1.ValueMember = "fieldvalue";
                }
            }
            catch (Exception Err)
            {
                log.Add(this.Text + ":InitComboBoxValues", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message + "\r\nInitComboBoxValues", Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // Writes only while the overlay is visible, so text changes from binding a new
            // DataSource or from hidden updates are ignored. The text goes to
            // dgvQuery.CurrentCell.
            if (comboBox1.Visible)
            {
                dgvQuery.CurrentCell.Value = comboBox1.Text.ToString();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Closes without calling the delegate, so the caller receives no condition.
            this.Close();
        }

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// End date of the OutTime range; it appends 23:59:59 when the query is run.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        /// <summary>
        /// Start date of the OutTime range; Load sets it to one month ago and shows it as
        /// yyyy-MM-dd.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpCarIssueDate;
        private MaterialSkin.Controls.DataGridViewEx dgvQuery;
        private System.Windows.Forms.GroupBox groupBox2;
        private MaterialSkin.Controls.ButtonEx btSelect;
        private MaterialSkin.Controls.ButtonEx btDelete;
        private System.Windows.Forms.ComboBox cbScheme;
        private System.Windows.Forms.Label label21;
        private MaterialSkin.Controls.ButtonEx button1;
        private MaterialSkin.Controls.ButtonEx btnSelect;
        /// <summary>
        /// The code reads these columns by index 0 to 5, in the order they are added to the grid in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ShowField;
        private System.Windows.Forms.DataGridViewTextBoxColumn RealField;
        private System.Windows.Forms.DataGridViewComboBoxColumn OP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SearchValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataType;
        /// <summary>
        /// The floating editor for the SearchValue cell. It stays hidden until a value cell is
        /// clicked and hides again when it loses focus.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and the six grid columns. Only dgvQuery_CellMouseDown, the three
        /// comboBox1 events, the cbScheme events, the four buttons and Load are wired to handlers
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dtpCarIssueDate = new System.Windows.Forms.DateTimePicker();
            this.dgvQuery = new MaterialSkin.Controls.DataGridViewEx();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ShowField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RealField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SearchValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btSelect = new MaterialSkin.Controls.ButtonEx();
            this.btDelete = new MaterialSkin.Controls.ButtonEx();
            this.cbScheme = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.button1 = new MaterialSkin.Controls.ButtonEx();
            this.btnSelect = new MaterialSkin.Controls.ButtonEx();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuery)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 110;
            this.label9.Text = "出场时间:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(186, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 109;
            this.label10.Text = "到";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(224, 33);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(99, 21);
            this.dateTimePicker1.TabIndex = 108;
            // 
            // dtpCarIssueDate
            // 
            this.dtpCarIssueDate.Location = new System.Drawing.Point(70, 33);
            this.dtpCarIssueDate.Name = "dtpCarIssueDate";
            this.dtpCarIssueDate.Size = new System.Drawing.Size(99, 21);
            this.dtpCarIssueDate.TabIndex = 107;
            // 
            // dgvQuery
            // 
            this.dgvQuery.AllowUserToAddRows = false;
            this.dgvQuery.AllowUserToDeleteRows = false;
            this.dgvQuery.AllowUserToResizeRows = false;
            this.dgvQuery.BackgroundColor = System.Drawing.Color.FromArgb(234, 241, 249);
            this.dgvQuery.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuery.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.ShowField,
            this.RealField,
            this.OP,
            this.SearchValue,
            this.DataType});
            this.dgvQuery.Location = new System.Drawing.Point(7, 60);
            this.dgvQuery.MultiSelect = false;
            this.dgvQuery.Name = "dgvQuery";
            this.dgvQuery.RowHeadersVisible = false;
            this.dgvQuery.RowTemplate.Height = 23;
            this.dgvQuery.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuery.ShowEditingIcon = false;
            this.dgvQuery.Size = new System.Drawing.Size(504, 264);
            this.dgvQuery.TabIndex = 111;
            this.dgvQuery.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvQuery_CellMouseDown);
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.Frozen = true;
            this.Selected.HeaderText = "选择";
            this.Selected.MinimumWidth = 40;
            this.Selected.Name = "Selected";
            this.Selected.Width = 40;
            // 
            // ShowField
            // 
            this.ShowField.DataPropertyName = "ShowField";
            this.ShowField.Frozen = true;
            this.ShowField.HeaderText = "查询字段";
            this.ShowField.MinimumWidth = 120;
            this.ShowField.Name = "ShowField";
            this.ShowField.ReadOnly = true;
            this.ShowField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ShowField.Width = 120;
            // 
            // RealField
            // 
            this.RealField.DataPropertyName = "RealField";
            this.RealField.Frozen = true;
            this.RealField.HeaderText = "RealField";
            this.RealField.Name = "RealField";
            this.RealField.ReadOnly = true;
            this.RealField.Visible = false;
            // 
            // OP
            // 
            this.OP.DataPropertyName = "OP";
            this.OP.Frozen = true;
            this.OP.HeaderText = "操作符";
            this.OP.MinimumWidth = 120;
            this.OP.Name = "OP";
            this.OP.Width = 120;
            this.OP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // 
            // SearchValue
            // 
            this.SearchValue.DataPropertyName = "SearchValue";
            this.SearchValue.Frozen = true;
            this.SearchValue.HeaderText = "值";
            this.SearchValue.MaxInputLength = 100;
            this.SearchValue.MinimumWidth = 200;
            this.SearchValue.Name = "SearchValue";
            this.SearchValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SearchValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SearchValue.Width = 200;
            // 
            // DataType
            // 
            this.DataType.DataPropertyName = "DataType";
            this.DataType.Frozen = true;
            this.DataType.HeaderText = "DataType";
            this.DataType.Name = "DataType";
            this.DataType.ReadOnly = true;
            this.DataType.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btSelect);
            this.groupBox2.Controls.Add(this.btDelete);
            this.groupBox2.Controls.Add(this.cbScheme);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Location = new System.Drawing.Point(7, 330);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(504, 42);
            this.groupBox2.TabIndex = 114;
            this.groupBox2.TabStop = false;
            // 
            // btSelect
            // 
            this.btSelect.Location = new System.Drawing.Point(190, 13);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(57, 23);
            this.btSelect.TabIndex = 99;
            this.btSelect.Text = "保存";
            this.btSelect.UseVisualStyleBackColor = true;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(253, 13);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(57, 23);
            this.btDelete.TabIndex = 100;
            this.btDelete.Text = "删除";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // cbScheme
            // 
            this.cbScheme.FormattingEnabled = true;
            this.cbScheme.Location = new System.Drawing.Point(75, 14);
            this.cbScheme.Name = "cbScheme";
            this.cbScheme.Size = new System.Drawing.Size(97, 20);
            this.cbScheme.TabIndex = 101;
            this.cbScheme.SelectedIndexChanged += new System.EventHandler(this.cbScheme_SelectedIndexChanged);
            this.cbScheme.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbScheme_KeyPress);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 12);
            this.label21.TabIndex = 102;
            this.label21.Text = "方案名称:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(260, 378);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 30);
            this.button1.TabIndex = 113;
            this.button1.Text = "放   弃";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(138, 378);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(85, 30);
            this.btnSelect.TabIndex = 112;
            this.btnSelect.Text = "查   询";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(202, 266);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 115;
            this.comboBox1.Visible = false;
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
            this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
            this.comboBox1.Leave += new System.EventHandler(this.comboBox1_Leave);
            // 
            // SelectCarTypeName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
            this.ClientSize = new System.Drawing.Size(514, 414);
            this.Controls.Add(this.dgvQuery);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.dtpCarIssueDate);
            this.Name = "SelectCarTypeName";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查询";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SelectCancel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuery)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
