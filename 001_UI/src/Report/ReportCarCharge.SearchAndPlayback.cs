/*
 * Turns the grids on this report form into printouts, SQL filter text, saved query schemes and
 * video playback. Search builds strWhere from the date pickers, two checkboxes and the checked
 * rows of dgvQuery, then starts backgroundWorker1. Print either copies dgvCar plus the
 * dgvPayTypeSum totals into a DataSet, or passes strWhere and those totals to a Crystal report,
 * depending on PubVal.bReport. A floating comboBox1 edits the value column of dgvQuery, and
 * schemes are saved, loaded and deleted through ReportSchemeBLL. The entry and exit playback
 * panels each keep one SDK playback handle, hPlayback0 or hPlayback1, which the start button sets
 * and the other buttons of that panel use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BLL;
using Model;

namespace UI.Report
{
    /// <summary>
    /// 车辆出场记录报表
    /// </summary>
    public partial class ReportCarCharge : FormBase
    {
        #region 打印
        /// <summary>
        /// Picks one of two print paths by PubVal.bReport. When it is true, the rows visible in
        /// dgvCar and the totals are copied into a DataSet for PrintReport.CarChargeReport. When it
        /// is false, the totals go into SqlParameters and the report form gets strWhere as its
        /// filter.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (PubVal.bReport)
            {
                DataSet ds = new DataSet();
                // Every column is typed as string so the spacer, label and total rows at the end
                // can hold text and blanks in the same columns as the data rows.
                DataTable dt = new DataTable();
                dt.Columns.Add("InOperator", Type.GetType("System.String"));
                dt.Columns.Add("OutOperator", Type.GetType("System.String"));
                dt.Columns.Add("CardType", Type.GetType("System.String"));
                dt.Columns.Add("CardNO", Type.GetType("System.String"));
                dt.Columns.Add("CPH", Type.GetType("System.String"));
                dt.Columns.Add("InTime", Type.GetType("System.String"));
                dt.Columns.Add("OutTime", Type.GetType("System.String"));
                dt.Columns.Add("SFJE", Type.GetType("System.String"));
                dt.Columns.Add("Balance", Type.GetType("System.String"));
                dt.Columns.Add("YSJE", Type.GetType("System.String"));
                dt.Columns.Add("FreeReason", Type.GetType("System.String"));
                dt.Columns.Add("OutGateName", Type.GetType("System.String"));
                dt.Columns.Add("OvertimeSFJE", Type.GetType("System.String"));

                // Adds one table row for each grid row, read by column name, so dgvCar must have a
                // column with each of these names.
                for (int i = 0; i < dgvCar.Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["InOperator"] = dgvCar.Rows[i].Cells["InOperator"].Value;
                    dr["OutOperator"] = dgvCar.Rows[i].Cells["OutOperator"].Value;
                    dr["CardType"] = dgvCar.Rows[i].Cells["CardType"].Value;
                    dr["CardNO"] = dgvCar.Rows[i].Cells["CardNO"].Value;
                    dr["CPH"] = dgvCar.Rows[i].Cells["CPH"].Value;
                    dr["InTime"] = dgvCar.Rows[i].Cells["InTime"].Value;
                    dr["OutTime"] = dgvCar.Rows[i].Cells["OutTime"].Value;
                    // Money cells go through Convert.ToDecimal and the "0.0" format, so 12.34
                    // prints as "12.3" and 5 as "5.0". A null cell converts to 0 and prints "0.0".
                    dr["SFJE"] = Convert.ToDecimal(dgvCar.Rows[i].Cells["SFJE"].Value).ToString("0.0");
                    dr["Balance"] = Convert.ToDecimal(dgvCar.Rows[i].Cells["Balance"].Value).ToString("0.0");
                    dr["YSJE"] = Convert.ToDecimal(dgvCar.Rows[i].Cells["YSJE"].Value).ToString("0.0");
                    dr["FreeReason"] = dgvCar.Rows[i].Cells["FreeReason"].Value;
                    dr["OutGateName"] = dgvCar.Rows[i].Cells["OutGateName"].Value;
                    dr["OvertimeSFJE"] = Convert.ToDecimal(dgvCar.Rows[i].Cells["OvertimeSFJE"].Value).ToString("0.0");
                    dt.Rows.Add(dr);
                }
                // An all-blank row separates the detail rows from the summary block.
                DataRow dra = dt.NewRow();
                dra["InOperator"] = "";
                dra["OutOperator"] = "";
                dra["CardType"] = "";
                dra["CardNO"] = "";
                dra["CPH"] = "";
                dra["InTime"] = "";
                dra["OutTime"] = "";
                dra["SFJE"] = "";
                dra["Balance"] = "";
                dra["YSJE"] = "";
                dra["FreeReason"] = "";
                dra["OutGateName"] = "";
                dra["OvertimeSFJE"] = "";
                dt.Rows.Add(dra);
                // A caption row: each label sits in the column where the matching total appears in
                // drowSUM on the next row.
                DataRow drow = dt.NewRow();
                drow["InOperator"] = "";
                drow["OutOperator"] = "月卡数";
                drow["CardType"] = "免费卡数";
                drow["CardNO"] = "临时卡数";
                drow["CPH"] = "月临卡数";
                drow["InTime"] = "储值卡数";
                drow["OutTime"] = "其他数";
                drow["SFJE"] = "总收费金额";
                drow["Balance"] = "";
                drow["YSJE"] = "总应收金额";
                drow["FreeReason"] = "";
                drow["OutGateName"] = "";
                drow["OvertimeSFJE"] = "";
                dt.Rows.Add(drow);
                // Totals are read from dgvPayTypeSum by fixed row index and the Sum1/Sum2 column.
                // Monthly is row 0 Sum1, free is row 2 Sum1, temporary is row 1 Sum1,
                // monthly-temporary is row 0 Sum2, stored-value is row 3 Sum1, other is row 3
                // Sum2, charged is row 4 Sum1 and receivable is row 4 Sum2. The grid needs at
                // least five rows.
                DataRow drowSUM = dt.NewRow();
                drowSUM["InOperator"] = "合计";
                drowSUM["OutOperator"] = Convert.ToString(dgvPayTypeSum.Rows[0].Cells["Sum1"].Value);
                drowSUM["CardType"] = Convert.ToString(dgvPayTypeSum.Rows[2].Cells["Sum1"].Value);
                drowSUM["CardNO"] = Convert.ToString(dgvPayTypeSum.Rows[1].Cells["Sum1"].Value);
                drowSUM["CPH"] = Convert.ToString(dgvPayTypeSum.Rows[0].Cells["Sum2"].Value);
                drowSUM["InTime"] = Convert.ToString(dgvPayTypeSum.Rows[3].Cells["Sum1"].Value);
                drowSUM["OutTime"] = Convert.ToString(dgvPayTypeSum.Rows[3].Cells["Sum2"].Value);
                drowSUM["SFJE"] = Convert.ToString(dgvPayTypeSum.Rows[4].Cells["Sum1"].Value);
                drowSUM["Balance"] = "";
                drowSUM["YSJE"] = Convert.ToString(dgvPayTypeSum.Rows[4].Cells["Sum2"].Value);
                drowSUM["FreeReason"] = "";
                drowSUM["OutGateName"] = "";
                drowSUM["OvertimeSFJE"] = "";
                dt.Rows.Add(drowSUM);

                // The single table is the only table in the DataSet handed to the print form,
                // which is shown modally.
                ds.Tables.Add(dt);
                PrintReport.CarChargeReport printForm = new PrintReport.CarChargeReport(ds);
                printForm.ShowDialog();
            }
            else
            {
                // The array order is fixed because the lines below fill it by index and the report
                // form receives the array as it stands.
                sqlList = new SqlParameter[]   {
                    new SqlParameter("@str",SqlDbType.NVarChar,2500),//前段条件
                    new SqlParameter("@IMONTH", SqlDbType.Int),//本期月卡数
                    new SqlParameter("@Qt", SqlDbType.Int),//本期其他收费卡数
                    new SqlParameter("@Yue",SqlDbType.Int),//上期月卡数
                    new SqlParameter("@YueL",SqlDbType.Int),//月临卡数
                    new SqlParameter("@Linshi",SqlDbType.Int),//临时卡数
                    new SqlParameter("@ChuZhi",SqlDbType.Int),//储值卡数
                    new SqlParameter("@MianFei",SqlDbType.Int),//免费卡数
                    new SqlParameter("@Charge",SqlDbType.Money),//总金额
                    new SqlParameter("@PerSon", SqlDbType.Int),//其他
                };
                // The filter is the strWhere left by the most recent search.
                sqlList[0].Value = strWhere;
                // Each count is copied from the summary grid as text; the trailing comment on each
                // parameter above says which count the slot holds.
                sqlList[1].Value = Convert.ToString(dgvPayTypeSum.Rows[3].Cells["Sum2"].Value);
                sqlList[2].Value = Convert.ToString(dgvPayTypeSum.Rows[2].Cells["Sum2"].Value);
                sqlList[3].Value = Convert.ToString(dgvPayTypeSum.Rows[0].Cells["Sum1"].Value);
                sqlList[4].Value = Convert.ToString(dgvPayTypeSum.Rows[0].Cells["Sum2"].Value);
                sqlList[5].Value = Convert.ToString(dgvPayTypeSum.Rows[1].Cells["Sum1"].Value);
                sqlList[6].Value = Convert.ToString(dgvPayTypeSum.Rows[3].Cells["Sum1"].Value);
                sqlList[7].Value = Convert.ToString(dgvPayTypeSum.Rows[2].Cells["Sum1"].Value);
                sqlList[8].Value = Convert.ToString(dgvPayTypeSum.Rows[4].Cells["Sum1"].Value);
                sqlList[9].Value = Convert.ToString(dgvPayTypeSum.Rows[3].Cells["Sum2"].Value);

                sqlStr = strWhere;
                // Index 8 is assigned again here, so that slot reaches the report as the two
                // picker dates in short date form joined by "  到  ".
                sqlList[8].Value = Convert.ToDateTime(dtpStart.Text.ToString().Trim()).ToShortDateString() + "  到  " + Convert.ToDateTime(dtpEnd.Text.ToString().Trim()).ToShortDateString();
                // The report form gets the filter twice, once as sqlStr and once in slot 0 of
                // sqlList.
                CrystalReport.CarCharge printForm = new CrystalReport.CarCharge(sqlStr, sqlList);
                printForm.ShowDialog();
            }

        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Builds strWhere, resets the result state and starts the background query. Any
            // exception while building, including a null cell in dgvQuery, is logged and shown,
            // and then no search starts.
            try
            {
                // Both ends of the OutTime range are inclusive. The picker text is parsed to
                // DateTime and written back inside quotes in the current culture's format.
                strWhere = " OutTime >= '" + Convert.ToDateTime(dtpStart.Text.ToString().Trim()) + "' and OutTime <= '" + Convert.ToDateTime(dtpEnd.Text.ToString().Trim()) + "'";
                if (ckbMorePaingCar.Checked)
                {
                    strWhere += " and bMorePaingCar=1";
                }
                if (ckbDZ.Checked)
                {
                    strWhere += " and bDZ=1";
                }
                string sStr = "";
                // Each dgvQuery row whose Selected cell reads "1" adds one "and field op value"
                // clause; all other rows are ignored.
                for (int i = 0; i < dgvQuery.Rows.Count; i++)
                {
                    if (dgvQuery.Rows[i].Cells["Selected"].Value.ToString() == "1")
                    {
                        sStr = dgvQuery.Rows[i].Cells["SearchValue"].Value.ToString().Trim();
                        strWhere += " and ";
                        // The field name and the operator go into the SQL exactly as they appear
                        // in the RealField and OP cells.
                        strWhere += dgvQuery.Rows[i].Cells["RealField"].Value.ToString() + " ";
                        strWhere += dgvQuery.Rows[i].Cells["OP"].Value.ToString() + " ";
                        // A DataType of "i" marks a numeric condition, whose value is written
                        // without quotes.
                        if (dgvQuery.Rows[i].Cells["DataType"].Value.ToString() == "i")
                        {
                            // For BigSmall, "大车场" maps to 0 and every other text maps to 1. An
                            // empty value first becomes "0", which is not "大车场", so it also ends
                            // up as 1.
                            if (dgvQuery.Rows[i].Cells["RealField"].Value.ToString() == "BigSmall")
                            {
                                sStr = sStr == "" ? "0" : sStr;
                                if (sStr == "大车场")
                                {
                                    strWhere += "0";
                                }
                                else
                                {
                                    strWhere += "1";
                                }
                            }
                            else
                            {
                                decimal dValue;
                                // Parsing uses the invariant culture with NumberStyles.Float.
                                // "12.50" is written as 12.50, while "abc" or "1,000" fail to
                                // parse, because thousands separators are not allowed, and are
                                // written as 0.
                                strWhere += decimal.TryParse(sStr, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue) ? dValue.ToString(CultureInfo.InvariantCulture) : "0";
                            }
                        }
                        else
                        {
                            // Text values are quoted with single quotes doubled. O'Neil becomes
                            // 'O''Neil', and with the like operator it becomes '%O''Neil%'.
                            if (dgvQuery.Rows[i].Cells["OP"].Value.ToString() == "like")
                            {
                                strWhere += "'%" + sStr.Replace("'", "''") + "%'";
                            }
                            else
                            {
                                strWhere += "'" + sStr.Replace("'", "''") + "'";
                            }
                        }
                    }
                }

                // The button, the dataset, the bSearch flag, the loading panel and the cursor are
                // all set before the worker starts; nothing in this method re-enables the button.
                btnSearch.Enabled = false;
                ReportDs.Clear();
                bSearch = false;
                ShowLoading(true);
                Cursor = Cursors.WaitCursor;
                backgroundWorker1.WorkerSupportsCancellation = true;
                // If the worker is already busy, no new run starts, although strWhere has already
                // been replaced and ReportDs cleared.
                if (!backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":btnSearch_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtnSearch_Click", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 查询条件中的value
        //添加数据控件
        private void dgvQuery_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a click on column 4, the value column, of a data row opens the editor; header
            // clicks arrive with RowIndex -1 and are ignored.
            try
            {

                if (e.RowIndex > -1)
                {
                    //If the combo box column is clicked
                    if (e.ColumnIndex == 4)
                    {
                        //Initialize the item list
                        InitComboBoxValues(e.RowIndex, dgvQuery.Rows[e.RowIndex].Cells[2].Value.ToString());
                        //Get the cell in which the combo box should display
                        DataGridViewCell cell = dgvQuery.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        //Get the borders of the cell
                        Rectangle rectangle = dgvQuery.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
                        //Position the combo box in the cell
                        comboBox1.Location = rectangle.Location;
                        //Give it the same size as the cell
                        comboBox1.Size = rectangle.Size;
                        // The editor is made one pixel narrower than the cell rectangle it covers.
                        comboBox1.Width -= 1;

                        //Load the value of the cell in the combo box
                        comboBox1.Text = dgvQuery.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
                        //Make the combo box visible
                        comboBox1.Visible = true;
                        // Focusing the editor lets comboBox1_Leave hide it again once the user
                        // moves elsewhere.
                        comboBox1.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":dgvQuery_CellMouseDown", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\ndgvQuery_CellMouseDown", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fills comboBox1 with choices for one field. BigSmall uses the table already held in
        /// tblSelectStrValue; any other field queries vMycargooutrecord through bll.GetQueryValue,
        /// limited to records with OutTime in the last month.
        /// </summary>
        private void InitComboBoxValues(int iRowIndex, string sRealField)
        {
            try
            {
                // The cutoff is one month before now, formatted as yyyy-MM-dd and compared as text
                // in the OutTime condition.
                DateTime dt = DateTime.Now.AddMonths(-1);
                string sDate = string.Format("{0:yyyy-MM-dd}", dt);
                string sWhereValue = " OutTime >= '" + sDate + "'";
                if (sRealField == "BigSmall")
                {
                    comboBox1.DataSource = tblSelectStrValue;
                }
                else
                {
                    tblSelectValue = bll.GetQueryValue("vMycargooutrecord", sRealField, sWhereValue).Tables[0];
                    comboBox1.DataSource = tblSelectValue;
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":InitComboBoxValues", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nInitComboBoxValues", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Clears the selection, then selects the item whose "fieldvalue" column equals cellValue.
        /// With duplicates the last match stays selected, and a null value leaves nothing selected.
        /// Every item must be a DataRowView, or the cast throws.
        /// </summary>
        private void comfirmComboBoxValue(ComboBox com, string cellValue)
        {
            com.SelectedIndex = -1;
            if (cellValue == null)
            {
                return ;
            }
            foreach (var item in com.Items)
            {

                DataRowView rv = (DataRowView)item;
                if (rv["fieldvalue"].ToString() == cellValue)
                {
                    com.SelectedItem = item;
                }
            }
        }
        /// <summary>
        /// Hides the editor when it loses focus; the cell keeps whatever text was last copied into
        /// it.
        /// </summary>
        private void comboBox1_Leave(object sender, EventArgs e)
        {
            comboBox1.Visible = false;
        }
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // Text is copied only while the editor is visible and the current cell is in column 4,
            // so changes made while it is hidden never reach the grid.
            if (comboBox1.Visible)
            {
                if (dgvQuery.CurrentCell.ColumnIndex == 4)
                {
                    dgvQuery.CurrentCell.Value = comboBox1.Text.ToString();
                }
            }
        }
        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For any key except backspace (char 8), when no text is selected, the editor is kept
            // shown and focused and the caret moves to the end of the text.
            if (e.KeyChar != (Convert.ToChar(8)))//Backspace
            {
                if (comboBox1.SelectedText.Length <= 0)
                {
                    comboBox1.Visible = true;
                    comboBox1.Focus();
                    comboBox1.SelectionStart = comboBox1.Text.Length;
                }
            }
            // An apostrophe is swallowed, so it can never enter a condition value.
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 查询条件--选择查询
        /// <summary>
        /// Saves the checked rows of dgvQuery and the picker dates under the name in cbScheme. An
        /// existing name is overwritten only after the user confirms; an empty name does nothing.
        /// </summary>
        private void btSelect_Click(object sender, EventArgs e)
        {
            try
            {
                //判断是否为空   
                if (!string.IsNullOrEmpty(cbScheme.Text))
                {
                    // Each saved condition keeps three texts: the field from cell 1, the operator
                    // from cell 3 and the value from cell 4.
                    DataTable dtQueryChoose = new DataTable();//选择查询条件
                    dtQueryChoose.Columns.Add("Fildsstr", typeof(string));
                    dtQueryChoose.Columns.Add("Operationalstr", typeof(string));
                    dtQueryChoose.Columns.Add("Valuesstr", typeof(string));
                    for (int i = 0; i < dgvQuery.Rows.Count; i++)
                    {
                        //判断选择，增加到选择查询的表
                        if (!string.IsNullOrEmpty(dgvQuery.Rows[i].Cells[0].Value.ToString()))
                        {
                            // A row is saved only when cell 0 is non-empty and converts to true.
                            if (Convert.ToBoolean(dgvQuery.Rows[i].Cells[0].Value))
                            {
                                DataRow dr = dtQueryChoose.NewRow();
                                dr["Fildsstr"] = dgvQuery.Rows[i].Cells[1].Value.ToString();
                                dr["Operationalstr"] = dgvQuery.Rows[i].Cells[3].Value.ToString();
                                dr["Valuesstr"] = dgvQuery.Rows[i].Cells[4].Value.ToString();
                                dtQueryChoose.Rows.Add(dr);
                            }
                        }
                    }
                    ReportSchemeBLL blclass = new ReportSchemeBLL();

                    // An existing name goes through the overwrite prompt; a new name is saved
                    // straight away with the same arguments.
                    bool nameExists = blclass.CarChargeSelectSchemeName(cbScheme.Text);
                    if (nameExists)      //如果名称存在
                    {
                        if (MessageBox.Show(strOverwriteAsk, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            //点击确认
                            bool saved = blclass.CarChargeInsertSchem(dtQueryChoose, dtpStart.Value.ToString(), dtpEnd.Value.ToString(), cbScheme.Text);
                            if (saved)
                            {
                                MessageBox.Show(strSaved, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                //更新cbScheme
                                cbScheme.DataSource = blclass.CarChargeSelectSchemeName();
                                cbScheme.DisplayMember = "SchName";
                            }
                            else
                            {
                                MessageBox.Show(strSaveFailed, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else      //如果名称不存在
                    {
                        bool saved = blclass.CarChargeInsertSchem(dtQueryChoose, dtpStart.Value.ToString(), dtpEnd.Value.ToString(), cbScheme.Text);
                        if (saved)
                        {
                            MessageBox.Show(strSaved, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            //更新cbScheme
                            cbScheme.DataSource = blclass.CarChargeSelectSchemeName();
                            cbScheme.DisplayMember = "SchName";
                        }
                        else
                        {
                            MessageBox.Show(strSaveFailed, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(Text + ":btSelect_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtSelect_Click", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //名称改变
        private void cbScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loading a scheme is skipped until cbScheSeletedCount is above zero; in this file
            // only btDelete_Click increments it.
            try
            {
                if (cbScheSeletedCount > 0)
                {
                    ReportSchemeBLL blclass = new ReportSchemeBLL();
                    if (!string.IsNullOrEmpty(cbScheme.Text.ToString()))
                    {
                        // The dates come from columns 5 and 6 of the first row. A non-null table
                        // with no rows makes Rows[0] throw, and the exception is caught below.
                        DataTable dtSchemeInfo = blclass.CarChargeSelectSchemeInfo(cbScheme.Text.ToString());
                        if (dtSchemeInfo != null)
                        {
                            dtpStart.Text = dtSchemeInfo.Rows[0][5].ToString();
                            dtpEnd.Text = dtSchemeInfo.Rows[0][6].ToString();
                            // Every row is first unchecked and its value cleared. Then each scheme
                            // row whose column 2 matches the row's cell 1 restores the operator
                            // and value and checks the row. For example, a scheme holding one CPH
                            // condition leaves only the CPH row checked.
                            for (int i = 0; i < dgvQuery.Rows.Count; i++)
                            {
                                dgvQuery.Rows[i].Cells[0].Value = false;//控制掉之前选择的内容
                                dgvQuery.Rows[i].Cells[4].Value = "";
                                for (int ii = 0; ii < dtSchemeInfo.Rows.Count; ii++)
                                {
                                    if (dgvQuery.Rows[i].Cells[1].Value.ToString().Trim() == dtSchemeInfo.Rows[ii][2].ToString().Trim())
                                    {
                                        dgvQuery.Rows[i].Cells[3].Value = dtSchemeInfo.Rows[ii][3];
                                        dgvQuery.Rows[i].Cells[4].Value = dtSchemeInfo.Rows[ii][4];
                                        dgvQuery.Rows[i].Cells[0].Value = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Add(this.Text + ":cbScheme_SelectedIndexChanged", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\ncbScheme_SelectedIndexChanged", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //删除查询方案
        private void btDelete_Click(object sender, EventArgs e)
        {
            // Deletes the scheme named in cbScheme after confirmation. On success the list is
            // reloaded and cbScheSeletedCount is incremented, so later selection changes load
            // scheme contents.
            try
            {
                if (MessageBox.Show(strDeleteAsk, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    ReportSchemeBLL blclass = new ReportSchemeBLL();
                    if (blclass.CarChargeDeleteScheme(cbScheme.Text))
                    {
                        MessageBox.Show(strDeleted, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        cbScheme.DataSource = blclass.CarChargeSelectSchemeName();
                        cbScheme.DisplayMember = "SchName";
                        cbScheSeletedCount++;
                    }
                    else
                    {
                        MessageBox.Show(strDeleteFailed, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception ex)
            {
                log.Add(Text + ":btDelete_Click", ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message + "\r\nbtDelete_Click", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //控制名称文本不输入(')
        private void cbScheme_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The key is marked handled, and so ignored, whenever CR.CR.ValidText returns false
            // for it with "'" and true.
            if (!CR.CR.ValidText(e.KeyChar, "'", true)) e.Handled = true;
        }
        #endregion

        #region 车牌识别回放
        #region → 入口

        /// <summary>
        /// One button cycles through three states, chosen by its own text: start, pause and resume.
        /// Start does nothing while strGateInName is empty.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //开始回放
            if (button1.Text == "开始回放")
            {
                if (strGateInName != "")
                {
                    UI.CR.CHCNetSDK.NET_DVR_IPPARACFG struIpParaCfg = new UI.CR.CHCNetSDK.NET_DVR_IPPARACFG();
                    // An unmanaged buffer the size of the marshalled struct receives the device's
                    // IP parameter configuration for login m_lUserID[0]; the data is then copied
                    // into a managed struct.
                    int dwSize = Marshal.SizeOf(typeof(UI.CR.CHCNetSDK.NET_DVR_IPPARACFG));
                    IntPtr ptrIpParaCfg = Marshal.AllocHGlobal(dwSize);
                    uint dwReturn = 0;
                    UInt16 size = Convert.ToUInt16(Marshal.SizeOf(struIpParaCfg));
                    UI.CR.CHCNetSDK.NET_DVR_GetDVRConfig(m_lUserID[0], UI.CR.CHCNetSDK.NET_DVR_GET_IPPARACFG, -1, ptrIpParaCfg, size, ref dwReturn);
                    struIpParaCfg = (UI.CR.CHCNetSDK.NET_DVR_IPPARACFG)Marshal.PtrToStructure(ptrIpParaCfg, typeof(UI.CR.CHCNetSDK.NET_DVR_IPPARACFG));
                    UI.CR.CHCNetSDK.NET_DVR_IPDEVINFO[] struIPDevInfo = struIpParaCfg.struIPDevInfo;
                    UI.CR.CHCNetSDK.NET_DVR_IPCHANINFO[] struIPChanInfo = struIpParaCfg.struIPChanInfo;
                    // When no channel matches, the default of 33 stays in use.
                    var ch = 33; //防止数据库不存在设备编号造成的bug
                    BLL.ParkingSetBLL blp = new BLL.ParkingSetBLL();
                    for (int i = 0; i < struIPChanInfo.Length; i++)
                    {
                        if (struIPDevInfo[i].struIP.sIpV4 != "0.0.0.0")
                        {
                            for (int j = 0; j < Model.PubVal.iChannelCount; j++)
                            {
                                if (strGateInName.Contains(Model.PubVal.Channels[j].sInOutName))
                                {
                                    DataTable dt = blp.SelectVideo(Convert.ToInt32(Model.PubVal.Channels[j].sCarVideo));
                                    // Only the first row returned by SelectVideo is read. An empty
                                    // result is skipped.
                                    if (dt.Rows.Count > 0 && struIPDevInfo[i].struIP.sIpV4 == dt.Rows[0]["VideoIP"].ToString())
                                    {
                                        // A match sets the channel to 32 plus byIPID, so byIPID 2
                                        // gives 34; a later match replaces an earlier one.
                                        ch = 32 + struIPChanInfo[i].byIPID;
                                    }
                                }
                            }
                        }
                    }
                    // The window is widened by one minute on each side: a 08:15:30 start and a
                    // 08:20:10 end play from 08:14:30 to 08:21:10.
                    DateTime datatime1 = dtSartHF.AddMinutes(-1);
                    DateTime datatime2 = dtEndHF.AddMinutes(1);
                    UI.CR.CHCNetSDK.NET_DVR_VOD_PARA struVod = new UI.CR.CHCNetSDK.NET_DVR_VOD_PARA();
                    // The struct carries its own marshalled size, and the video is drawn into the
                    // window handle of pictureBox1.
                    struVod.dwSize = Marshal.SizeOf(struVod);
                    struVod.struIDInfo.dwChannel = ch; //通道号，按顺序依次增加
                    struVod.hWnd = pictureBox1.Handle; //回放窗口句柄
                    //设置回放的开始时间
                    struVod.struBeginTime.dwYear = Convert.ToUInt16(datatime1.Year);
                    struVod.struBeginTime.dwMonth = Convert.ToUInt16(datatime1.Month);
                    struVod.struBeginTime.dwDay = Convert.ToUInt16(datatime1.Day);
                    struVod.struBeginTime.dwHour = Convert.ToUInt16(datatime1.Hour);
                    struVod.struBeginTime.dwMinute = Convert.ToUInt16(datatime1.Minute);
                    struVod.struBeginTime.dwSecond = Convert.ToUInt16(datatime1.Second);
                    //设置回放的结束时间
                    struVod.struEndTime.dwYear = Convert.ToUInt16(datatime2.Year);
                    struVod.struEndTime.dwMonth = Convert.ToUInt16(datatime2.Month);
                    struVod.struEndTime.dwDay = Convert.ToUInt16(datatime2.Day);
                    struVod.struEndTime.dwHour = Convert.ToUInt16(datatime2.Hour);
                    struVod.struEndTime.dwMinute = Convert.ToUInt16(datatime2.Minute);
                    struVod.struEndTime.dwSecond = Convert.ToUInt16(datatime2.Second);
                    // The handle stored in hPlayback0 is the one the pause, resume, speed and stop
                    // buttons of the entry panel act on.
                    hPlayback0 = UI.CR.CHCNetSDK.NET_DVR_PlayBackByTime_V40(m_lUserID[0], ref struVod);
                    IntPtr ptrNull = new IntPtr();
                    if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback0, UI.CR.CHCNetSDK.NET_DVR_PLAYSTART, ptrNull, 0, ptrNull, ptrNull))
                    {
                    }
                    // Once playback has been requested, the stop button is enabled and this button
                    // switches to its pause state.
                    button13.Enabled = true;
                    button1.Text = "暂停";
                }
            }
            else if (button1.Text == "暂停")
            {
                // Sends the pause command and switches to the resume state.
                IntPtr ptrNull = new IntPtr();
                if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback0, UI.CR.CHCNetSDK.NET_DVR_PLAYPAUSE, ptrNull, 0, ptrNull, ptrNull))
                {
                }
                button1.Text = "恢复播放";
            }
            else if (button1.Text == "恢复播放")
            {
                // The text returns to the pause state before the resume command is sent.
                button1.Text = "暂停";
                IntPtr ptrNull = new IntPtr();
                if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback0, UI.CR.CHCNetSDK.NET_DVR_PLAYRESTART, ptrNull, 0, ptrNull, ptrNull))
                {
                }
            }
        }

        /// <summary>
        /// Resets the start text, stops playback on hPlayback0 and disables itself until the next
        /// start.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            //停止回放
            button1.Text = "开始回放";
            if (!UI.CR.CHCNetSDK.NET_DVR_StopPlayBack(hPlayback0))
            {
            }
            button13.Enabled = false;
        }

        /// <summary>
        /// Sends the fast-play command to hPlayback0 in whatever state playback is in; the slow and
        /// normal-speed buttons below do the same with their own commands.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            //快放
            IntPtr ptrNull = new IntPtr();
            if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback0, UI.CR.CHCNetSDK.NET_DVR_PLAYFAST, ptrNull, 0, ptrNull, ptrNull))
            {
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            //慢放
            IntPtr ptrNull = new IntPtr();
            if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback0, UI.CR.CHCNetSDK.NET_DVR_PLAYSLOW, ptrNull, 0, ptrNull, ptrNull))
            {
            }
        }

        private void button8_Click(object sender, EventArgs e)
        {
            //恢复正常速度
            IntPtr ptrNull = new IntPtr();
            if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback0, UI.CR.CHCNetSDK.NET_DVR_PLAYNORMAL, ptrNull, 0, ptrNull, ptrNull))
            {
            }
        }
        #endregion

        #region → 出口

        /// <summary>
        /// The exit-side twin of button1_Click. It uses strGateOutName, draws into pictureBox2,
        /// stores its handle in hPlayback1 and enables button3 as its stop button.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            //开始回放
            if (button12.Text == "开始回放")
            {
                if (strGateOutName != "")
                {
                    UI.CR.CHCNetSDK.NET_DVR_IPPARACFG struIpParaCfg = new UI.CR.CHCNetSDK.NET_DVR_IPPARACFG();
                    int dwSize = Marshal.SizeOf(typeof(UI.CR.CHCNetSDK.NET_DVR_IPPARACFG));
                    IntPtr ptrIpParaCfg = Marshal.AllocHGlobal(dwSize);
                    uint dwReturn = 0;
                    UInt16 size = Convert.ToUInt16(Marshal.SizeOf(struIpParaCfg));
                    UI.CR.CHCNetSDK.NET_DVR_GetDVRConfig(m_lUserID[0], UI.CR.CHCNetSDK.NET_DVR_GET_IPPARACFG, -1, ptrIpParaCfg, size, ref dwReturn);
                    struIpParaCfg = (UI.CR.CHCNetSDK.NET_DVR_IPPARACFG)Marshal.PtrToStructure(ptrIpParaCfg, typeof(UI.CR.CHCNetSDK.NET_DVR_IPPARACFG));
                    UI.CR.CHCNetSDK.NET_DVR_IPDEVINFO[] struIPDevInfo = struIpParaCfg.struIPDevInfo;
                    UI.CR.CHCNetSDK.NET_DVR_IPCHANINFO[] struIPChanInfo = struIpParaCfg.struIPChanInfo;
                    // When no channel matches, the default of 33 stays in use, and a match below
                    // gives 32 plus byIPID.
                    var ch = 33; //防止数据库不存在设备编号造成的bug
                    BLL.ParkingSetBLL blp = new BLL.ParkingSetBLL();
                    for (int i = 0; i < struIPChanInfo.Length; i++)
                    {
                        if (struIPDevInfo[i].struIP.sIpV4 != "0.0.0.0")
                        {
                            for (int j = 0; j < Model.PubVal.iChannelCount; j++)
                            {
                                if (strGateOutName.Contains(Model.PubVal.Channels[j].sInOutName))
                                {
                                    DataTable dt = blp.SelectVideo(Convert.ToInt32(Model.PubVal.Channels[j].sCarVideo));
                                    if (dt.Rows.Count > 0 && struIPDevInfo[i].struIP.sIpV4 == dt.Rows[0]["VideoIP"].ToString())
                                    {
                                        ch = 32 + struIPChanInfo[i].byIPID;
                                    }
                                }
                            }
                        }
                    }
                    DateTime datatime1 = dtSartHF.AddMinutes(-1);
                    // The end time here is one whole day after dtEndHF: a 08:20:10 end plays until
                    // 08:20:10 on the following day, while the start is one minute early.
                    DateTime datatime2 = dtEndHF.AddDays(1);
                    UI.CR.CHCNetSDK.NET_DVR_VOD_PARA struVod = new UI.CR.CHCNetSDK.NET_DVR_VOD_PARA();
                    struVod.dwSize = Marshal.SizeOf(struVod);
                    struVod.struIDInfo.dwChannel = ch; //通道号，按顺序依次增加
                    struVod.hWnd = pictureBox2.Handle; //回放窗口句柄
                    //设置回放的开始时间
                    struVod.struBeginTime.dwYear = Convert.ToUInt16(datatime1.Year);
                    struVod.struBeginTime.dwMonth = Convert.ToUInt16(datatime1.Month);
                    struVod.struBeginTime.dwDay = Convert.ToUInt16(datatime1.Day);
                    struVod.struBeginTime.dwHour = Convert.ToUInt16(datatime1.Hour);
                    struVod.struBeginTime.dwMinute = Convert.ToUInt16(datatime1.Minute);
                    struVod.struBeginTime.dwSecond = Convert.ToUInt16(datatime1.Second);
                    //设置回放的结束时间
                    struVod.struEndTime.dwYear = Convert.ToUInt16(datatime2.Year);
                    struVod.struEndTime.dwMonth = Convert.ToUInt16(datatime2.Month);
                    struVod.struEndTime.dwDay = Convert.ToUInt16(datatime2.Day);
                    struVod.struEndTime.dwHour = Convert.ToUInt16(datatime2.Hour);
                    struVod.struEndTime.dwMinute = Convert.ToUInt16(datatime2.Minute);
                    struVod.struEndTime.dwSecond = Convert.ToUInt16(datatime2.Second);
                    // The handle stored in hPlayback1 is the one the exit panel's pause, resume,
                    // fast, slow and stop buttons use.
                    hPlayback1 = UI.CR.CHCNetSDK.NET_DVR_PlayBackByTime_V40(m_lUserID[0], ref struVod);
                    IntPtr ptrNull = new IntPtr();
                    if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback1, UI.CR.CHCNetSDK.NET_DVR_PLAYSTART, ptrNull, 0, ptrNull, ptrNull))
                    {
                    }
                    button3.Enabled = true;
                    button12.Text = "暂停";
                }
            }
            else if (button12.Text == "暂停")
            {
                IntPtr ptrNull = new IntPtr();
                if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback1, UI.CR.CHCNetSDK.NET_DVR_PLAYPAUSE, ptrNull, 0, ptrNull, ptrNull))
                {
                }
                button12.Text = "恢复播放";
            }
            else if (button12.Text == "恢复播放")
            {
                button12.Text = "暂停";
                IntPtr ptrNull = new IntPtr();
                if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback1, UI.CR.CHCNetSDK.NET_DVR_PLAYRESTART, ptrNull, 0, ptrNull, ptrNull))
                {
                }
            }
        }

        /// <summary>
        /// Sends the fast-play command to the exit playback handle, whatever state it is in.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            //快放
            IntPtr ptrNull = new IntPtr();
            if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback1, UI.CR.CHCNetSDK.NET_DVR_PLAYFAST, ptrNull, 0, ptrNull, ptrNull))
            {
            }
        }

        /// <summary>
        /// Resets the exit start button's text, stops hPlayback1 and disables itself.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            //停止回放
            button12.Text = "开始回放";
            if (!UI.CR.CHCNetSDK.NET_DVR_StopPlayBack(hPlayback1))
            {

            }
            button3.Enabled = false;
        }

        /// <summary>
        /// Sends the slow-play command to the exit playback handle.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            //慢放
            IntPtr ptrNull = new IntPtr();
            if (!UI.CR.CHCNetSDK.NET_DVR_PlayBackControl_V40(hPlayback1, UI.CR.CHCNetSDK.NET_DVR_PLAYSLOW, ptrNull, 0, ptrNull, ptrNull))
            {
            }
        }
        #endregion
        #endregion
    }
}
