/*
 * Handles one button that either deletes the selected exit record or opens an Excel export of the
 * grid, depending on CR.PubVal.bDeleteOut. After a successful delete it re-runs the last report
 * query, rebinds dgvCar and rebuilds chart1 with one revenue point per vehicle class A through H.
 * It relies on form state set elsewhere in the class: strWhere holds the last query condition,
 * ReportDs the loaded data set, and bSearch marks whether a reload has finished.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLL;

namespace UI.Report
{
    public partial class ReportCarCharge : FormBase
    {
        #region 删除当前选择的数据
        private void btnOUT_Click(object sender, EventArgs e)
        {
            // The flag picks the mode. When set, the button deletes. When clear, the same button
            // exports instead.
            if(CR.PubVal.bDeleteOut)
            {
                // With an empty grid the click does nothing and shows no message.
                if (dgvCar.Rows.Count > 0)
                {
                    // The cells are read before the delete and reload. Once the grid is rebound
                    // the row is gone, so these copies are what the log entry below uses.
                    string CardNO = dgvCar.CurrentRow.Cells["CardNO"].Value.ToString();
                    string InTime = dgvCar.CurrentRow.Cells["InTime"].Value.ToString();
                    string OutTime = dgvCar.CurrentRow.Cells["OutTime"].Value.ToString();
                    string CPH = dgvCar.CurrentRow.Cells["CPH"].Value.ToString();
                    string SFJE = dgvCar.CurrentRow.Cells["SFJE"].Value.ToString();
                    // Only an explicit No stops here. With YesNo buttons the only other result is
                    // Yes, which goes on to the delete.
                    if (MessageBox.Show("是否删除当前选择的出场记录？", "请确认", MessageBoxButtons.YesNo) == DialogResult.No)

                        return;

                    // Card number, entry time and exit time are passed as the key of the record to
                    // delete. Only a positive count counts as success. Zero or less ends the click
                    // silently, with no message and no reload.
                    int iRet = setBLL.DeleteMYCARGOOUTRECORD(CardNO, InTime, OutTime);
                    if (iRet > 0)
                    {

                        MessageBox.Show("记录删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The log entry keeps the card, plate, a time and the charged amount, so
                        // the removed charge can still be traced.
                        log.Add("删除出场记录", "卡号:" + CardNO + " 车牌:" + CPH + " 出场时间:" + InTime + " 收费：" + SFJE);
                        try
                        {
                            // bSearch stays false until the reload finishes. If anything below
                            // throws, it is left false.
                            ReportDs.Clear();
                            bSearch = false;

                            // This re-runs the stored condition with the start date picker's text.
                            // Text that Convert.ToDateTime cannot parse throws, and the catch
                            // below reports it.
                            ReportDs = bll.GetWhereCarCharge(strWhere, Convert.ToDateTime(dtpStart.Text.ToString().Trim()));
                            // sqlStr is set to the condition that produced the data now on screen.
                            sqlStr = strWhere;
                            DataTable Dt = ReportDs.Tables[0];
                            dgvCar.DataSource = Dt;

                            DataRow[] DrValues = GetSumCarInfro(Dt);

                            // The series is looked up by a localized name, so that language entry
                            // must match the name the series was created with. Clearing the points
                            // stops the eight new points from being added after the old ones.
                            this.chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].IsValueShownAsLabel = true;
                            this.chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.Clear();

                            #region A类统计
                            // Each class block selects the Tmp, Str and Mtp card types that share
                            // one letter. Field<decimal> on SFJE throws if any selected row holds
                            // DBNull there.
                            DrValues = Dt.Select("CardType='TmpA' or CardType='StrA' or CardType='MtpA'");
                            decimal jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            // The filters narrow DrValues step by step. The cash sum counts rows
                            // that have a cash amount. The change sum then counts only rows that
                            // have both a cash amount and a change amount.
                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            decimal jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            decimal jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            // Each point's value is SFJE + (cash - change), formatted with one
                            // decimal. For example, rows with SFJE 10 and 20, cash 5 and null, and
                            // change 1 on the first row give 30 + (5 - 1) = 34, shown as "34.0".
                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("A类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region B类统计
                            // Blocks B through H repeat the A steps with their own letter.
                            // DrValues and the three totals are reassigned at the start of each
                            // block, so each point uses only its own class's rows.
                            DrValues = Dt.Select("CardType='TmpB' or CardType='StrB' or CardType='MtpB'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("B类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region C类统计
                            DrValues = Dt.Select("CardType='TmpC' or CardType='StrC' or CardType='MtpC'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("C类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region D类统计
                            // A class with no matching rows sums to zero and still gets a "0.0"
                            // point, so the chart always shows eight bars in A to H order.
                            DrValues = Dt.Select("CardType='TmpD' or CardType='StrD' or CardType='MtpD'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("D类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region E类统计
                            DrValues = Dt.Select("CardType='TmpE' or CardType='StrE' or CardType='MtpE'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("E类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region F类统计
                            DrValues = Dt.Select("CardType='TmpF' or CardType='StrF' or CardType='MtpF'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("F类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region G类统计
                            DrValues = Dt.Select("CardType='TmpG' or CardType='StrG' or CardType='MtpG'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("G类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            #region H类统计
                            // Card types whose letter falls outside A to H are not charted,
                            // although they remain in the grid.
                            DrValues = Dt.Select("CardType='TmpH' or CardType='StrH' or CardType='MtpH'");
                            jssfje = DrValues.Sum(s => s.Field<decimal>("SFJE"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("BanknotePaymentAmount") != null).ToArray();
                            jsxjsf = DrValues.Sum(s => s.Field<decimal>("BanknotePaymentAmount"));

                            DrValues = DrValues.Where(m => m.Field<decimal?>("RedEnvelopeChangeAmount") != null).ToArray();
                            jsjcjs = DrValues.Sum(s => s.Field<decimal>("RedEnvelopeChangeAmount"));

                            chart1.Series[UI.Language.LanguageXML.GetName("DoorReportSet/str187")].Points.AddXY("H类车", ((jssfje + (jsxjsf - jsjcjs)).ToString("0.0")));
                            #endregion

                            // The X title names the three payment groups merged into each bar. The
                            // Y title comes from the language file.
                            this.chart1.ChartAreas[0].AxisX.Title = "车类（临时车,储值车,月临车）";
                            this.chart1.ChartAreas[0].AxisY.Title = UI.Language.LanguageXML.GetName("DoorReportSet/str189");

                            // Switching to tab index 1 brings the rebuilt view forward once the
                            // reload succeeds.
                            tabControl1.SelectedIndex = 1;
                            this.Cursor = Cursors.Default;
                            // This line is reached only when every step above succeeded, so
                            // bSearch being true means the grid and chart match ReportDs.
                            bSearch = true;
                        }
                        catch (Exception ex)
                        {

                            // Failures during the reload are logged with the form title and stack
                            // trace, and shown in an error box. By this point the record has
                            // already been deleted.
                            log.Add(this.Text + ":btnSearch_Click", ex.Message + "\r\n" + ex.StackTrace);
                            MessageBox.Show(ex.Message + "\r\nbtnSearch_Click", UI.Language.LanguageXML.GetName("CR/D6"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // On this path nothing is deleted. The export dialog is handed the grid itself and
                // shown modally, so the handler waits until the dialog closes.
                ExportExcel excel = new ExportExcel(dgvCar);
                excel.ShowDialog();
                return;
            }
           
        }
        #endregion
    }
}
