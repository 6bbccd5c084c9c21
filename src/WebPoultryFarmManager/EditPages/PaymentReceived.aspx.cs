/*
 * Builds a daily cash summary for a chosen date. The calendar handler fills the date text box, or
 * resets it to now and sets an error message when the pick lies in the future. The show button
 * parses that text and loads the day's user records for users with UserType 2. It writes one
 * name/amount row per record into the page table, then rows for total received, total expenses and
 * their difference. The Page_Load handler does nothing, so the table is only built on a button
 * click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PoultryFarmManager.ComponentLayer;
using PoultryFarmManager.Entities;
using System.Globalization;
using PoultryFarmManager.Data;
using LoggingUtilities;
namespace WebPoultryFarmManager
{
    public partial class PaymentReceived : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnShowRecord_Click(object sender, EventArgs e)
        {

            try
            {
                // Clears any message left by an earlier calendar pick, so only this request's
                // outcome reaches the client.
                hdnDateError.Value = "";
                // AM/PM is removed before parsing because the calendar handler writes a 24-hour
                // time with a designator, e.g. "03/14/2024 14:5:9 PM" becomes "03/14/2024 14:5:9".
                // An empty box falls back to the current moment.
                DateTime recordDate = txtViewDate.Text.Trim() != "" ? Convert.ToDateTime(txtViewDate.Text.Trim().Replace("AM", "").Replace("PM", "").TrimEnd()) : Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                lblRecordDate.Text = "Date: <b>" + recordDate.ToString("MM/dd/yyyy") + "</b>";
                int count = 0;
                // Casting the column to date matches every record on that calendar day, whatever
                // its time of day.
                string where = "cast([" + TblUserRecordColumn.Date + "] as date) = '" + recordDate.ToString("yyyy/MM/dd") + "' AND " + TblUserRecordColumn.UserId + " IN(Select Id from tblUsers where UserType = 2)";
                // Page index 0 with size Int32.MaxValue returns all matching rows in one page,
                // newest first.
                TList<TblUserRecord> lstUserRecord = TblUserRecordBase.GetPaged(where, TblUserRecordColumn.Date + " desc", 0, Int32.MaxValue, out count);
                decimal totalPaymentReceived = 0;
                HtmlTableRow html_row = new HtmlTableRow();
                HtmlTableCell html_cell = new HtmlTableCell();
                // Expenses and cash in hand are computed and shown only when at least one payment
                // record exists. An empty day gets just the no-record row.
                if (lstUserRecord.Count > 0)
                {
                    foreach (TblUserRecord record in lstUserRecord)
                    {
                        html_row = new HtmlTableRow();
                        html_cell = new HtmlTableCell();
                        // Reads the name through the record's UserIdSource, so a record without a
                        // loaded source user would fail here and fall to the catch block.
                        html_cell.InnerText = record.UserIdSource.FirstName + " " + record.UserIdSource.LastName;
                        html_cell.Style.Value = "width: 60%; text-align: left;";
                        html_row.Cells.Add(html_cell);
                        html_cell = new HtmlTableCell();
                        html_cell.Style.Value = "width: 10%; text-align: right;";
                        html_cell.InnerText = record.Paid.ToString();
                        html_row.Cells.Add(html_cell);
                        tblPaymentReceived.Rows.Add(html_row);
                        totalPaymentReceived += record.Paid;
                    }
                    // Empty two-cell row used only as a visual spacer. The same pattern separates
                    // each total row below.
                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);

                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_cell.Style.Value = "width: 60%; text-align: left;";
                    html_cell.InnerHtml = "<b>Total Payment Received</b>";
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_cell.Style.Value = "width: 10%; text-align: right;";
                    html_cell.InnerHtml = "<b>" + totalPaymentReceived.ToString() + "</b>";
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);

                    count = 0;
                    where = "cast([" + ExpenseRecordColumn.Date + "] as date) = '" + recordDate.ToString("yyyy/MM/dd") + "'";
                    TList<ExpenseRecord> lstExpenseRecords = ExpenseRecordBase.GetPaged(where, "", 0, Int32.MaxValue, out count);
                    decimal totalExpenses = 0;
                    foreach (ExpenseRecord objExpense in lstExpenseRecords)
                    {
                        totalExpenses += objExpense.Cost;
                    }
                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);

                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_cell.Style.Value = "width: 60%; text-align: left;";
                    html_cell.InnerHtml = "<b>Total Expenses</b>";
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_cell.Style.Value = "width: 10%; text-align: right;";
                    html_cell.InnerHtml = "<b>" + totalExpenses.ToString() + "</b>";
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);


                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);

                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_cell.Style.Value = "width: 60%; text-align: left;";
                    html_cell.InnerHtml = "<b>CASH IN HAND AFTER EXPENSES</b>";
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_cell.Style.Value = "width: 10%; text-align: right;";
                    // Cash in hand is payments minus expenses. For example, 500 received and 120
                    // spent shows 380, and spending more than was received shows a negative value.
                    html_cell.InnerHtml = "<b>" + (totalPaymentReceived - totalExpenses).ToString() + "</b>";
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);
                }
                else
                {
                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    html_cell = new HtmlTableCell();
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);

                    html_row = new HtmlTableRow();
                    html_cell = new HtmlTableCell();
                    html_cell.ColSpan = 2;
                    html_cell.InnerHtml = "<b>No Record Found :-(</b>";
                    html_row.Cells.Add(html_cell);
                    tblPaymentReceived.Rows.Add(html_row);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the page still renders with whatever
                // rows were added before the failure.
                LoggingHelper.log.Error(ex);
            }
        }

        protected void calViewDate_SelectionChanged(object sender, EventArgs e)
        {
            hdnDateError.Value = "";
            // SelectedDate carries a midnight time, so today's date passes this check and only
            // later days are rejected.
            if (calViewDate.SelectedDate <= DateTime.Now)
            {
                txtViewDate.Text = calViewDate.SelectedDate.ToString("MM/dd/yyyy");
                // Hour, minute and second come from integer properties without padding, and Hour
                // is 24-hour, so the text can read like "14:5:9 PM". The show handler strips the
                // designator before parsing.
                txtViewDate.Text += " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + " " + DateTime.Now.ToString("tt", CultureInfo.InvariantCulture);
            }
            else
            {
                // A future pick is replaced by the current date and time, and the message goes
                // into the hidden field for the client to read.
                txtViewDate.Text = (DateTime.Now).ToString("MM/dd/yyyy HH:mm:ss tt");
                hdnDateError.Value = "Selected date cannot be greate than today date";
            }
            // Hides the calendar after every selection, whether or not it was accepted.
            calViewDate.Style[HtmlTextWriterStyle.Display] = "none";
        }
    }
}
