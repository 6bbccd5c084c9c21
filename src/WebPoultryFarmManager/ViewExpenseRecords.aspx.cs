/*
 * Lists expense records in a grid, filtered by an expense category and one calendar day, and lets
 * the user delete a row. On first load the category drop-down is filled. The show button then
 * parses the date text, builds a where clause and binds the matching records. Delete looks up the
 * row's Id key, deletes that record and reruns the show handler, so the grid refreshes with the
 * same filters. Date errors and delete results go back to the page through hidden fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using LoggingUtilities;
using PoultryFarmManager.ComponentLayer;
using PoultryFarmManager.Entities;

namespace WebPoultryFarmManager
{
    public partial class ViewExpenseRecords : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "View Expense Entries";
            // The list is built only on the first request, so postbacks keep the user's selection.
            if (!Page.IsPostBack)
            {
                TList<ExpenseCategory> expCatsTList = ExpenseCategoryBase.GetAll();
                ListItemCollection lstNewExpenseCategories = new ListItemCollection();
                ListItem lstItem = new ListItem();
                // The show handler adds a category filter only for values above zero, so "-1",
                // like "All", leaves the category unfiltered.
                lstItem.Text = "--Select--";
                lstItem.Value = "-1";
                lstNewExpenseCategories.Add(lstItem);
                lstItem = new ListItem();
                lstItem.Text = "All Expenses";
                lstItem.Value = "All";
                lstNewExpenseCategories.Add(lstItem);
                foreach (ExpenseCategory expCats in expCatsTList)
                {
                    lstItem = new ListItem();
                    lstItem.Text = expCats.Name;
                    lstItem.Value = expCats.Id.ToString();
                    lstNewExpenseCategories.Add(lstItem);
                }

                ddlExpCat.DataSource = lstNewExpenseCategories;
                ddlExpCat.DataTextField = "Text";
                ddlExpCat.DataValueField = "Value";
                ddlExpCat.DataBind();
            }
        }

        protected void btnDeleteEntry_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                Button btn = (Button)sender;
                // The button sits inside a grid row, so its naming container is the row whose
                // index picks the data key.
                GridViewRow gr = (GridViewRow)btn.NamingContainer;
                try
                {
                    if (gr != null)
                    {
                        long expenseId = long.Parse(gvExpenseEntries.DataKeys[gr.RowIndex].Values["Id"].ToString());
                        if (expenseId > 0)
                        {
                            ExpenseRecord er = ExpenseRecordBase.GetById(expenseId);
                            if (er != null)
                            {
                                er.Delete();
                                // The grid is re-queried before the flag is set, because the show
                                // handler clears hdnIsDeleted.
                                btnShowByDate_Click(sender, e);
                                hdnIsDeleted.Value = "true";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in parsing, lookup or delete is logged and reported to the page as
                    // "false".
                    LoggingHelper.log.Error(ex);
                    hdnIsDeleted.Value = "false";
                }
            }
        }

        protected void calStartDate_SelectionChanged(object sender, EventArgs e)
        {
            hdnDateError.Value = "";
            if (calStartDate.SelectedDate <= DateTime.Now)
            {
                // The current clock time is appended without zero padding, so 2:05:09 PM becomes
                // "14:5:9 PM".
                txtStartDate.Text = calStartDate.SelectedDate.ToString("MM/dd/yyyy");
                txtStartDate.Text = txtStartDate.Text + " " + DateTime.Now.Hour
                    + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second
                    + " " + DateTime.Now.ToString("tt", CultureInfo.InvariantCulture);
            }
            else
            {
                txtStartDate.Text = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt");
                hdnDateError.Value = "Date cannot be greate than today date";
            }
            // The calendar is hidden once a date is picked.
            calStartDate.Style[HtmlTextWriterStyle.Display] = "none";
        }

        protected void btnShowByDate_Click(object sender, EventArgs e)
        {
            hdnDateError.Value = "";
            hdnIsDeleted.Value = "";
            DateTime startDate;
            // AM/PM is stripped so the 24-hour time parses, and empty text falls back to the
            // current time. If parsing fails, startDate stays at its default, which passes the
            // future check below.
            if (!DateTime.TryParse(txtStartDate.Text.Trim() != "" ? txtStartDate.Text.Trim().Replace("AM", "").Replace("PM", "").TrimEnd() : DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), out startDate))
                hdnDateError.Value = "Invalid Date";

            if (startDate > DateTime.Now)
                hdnDateError.Value = "Date cannot be greate than today date";

            if (hdnDateError.Value == string.Empty)
            {
                TList<ExpenseRecord> expRecords = new TList<ExpenseRecord>();
                int totalRecords = 0;

                string whereClause = "";
                // "All" is tested first because long.Parse would throw on it.
                if (ddlExpCat.SelectedValue != "All" && (long.Parse(ddlExpCat.SelectedValue)) > 0)
                    whereClause = ExpenseRecordColumn.ExpenseCatId + "=" + long.Parse(ddlExpCat.SelectedValue);

                // The day filter is added only when text was entered, so an empty box returns
                // records of every date.
                if(txtStartDate.Text.Trim() != string.Empty)
                    whereClause += ((whereClause != "")? " AND " : "") + "cast([" + ExpenseRecordColumn.Date + "] as date) = '" + startDate.ToString("yyyy/MM/dd")+"'";

                // Page 0 with a page size of Int32.MaxValue fetches every matching row, newest
                // first.
                expRecords = ExpenseRecordBase.GetPaged(whereClause, ExpenseRecordColumn.Date + " desc", 0, Int32.MaxValue, out totalRecords);

                gvExpenseEntries.DataSource = expRecords;
                gvExpenseEntries.DataBind();
                gvExpenseEntries.Visible = true;
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // The redirect discards view state, so the page returns to its first-load state.
            Response.Redirect("ViewExpenseRecords.aspx");
        }
    }
}
