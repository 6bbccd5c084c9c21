/*
 * Lets an administrator list the records of one user or of all users of a chosen type, see a total
 * balance, and delete a record. Choosing a type fills the user dropdown and stores that type's
 * users in session. The show button and the refresh after a delete read records ordered by date
 * and use that session list when summing balances for "All". Deleting a record recomputes the
 * previous and total balances of the records after it inside one transaction, so the running
 * balance chain stays consistent. Hidden fields pass the delete outcome and any date error back to
 * the page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PoultryFarmManager.ComponentLayer;
using LoggingUtilities;
using PoultryFarmManager;
using PoultryFarmManager.Entities;
using PoultryFarmManager.Data;
using System.Web.Services;
using System.Globalization;
namespace WebPoultryFarmManager
{
    public partial class ViewEntries : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "View Entries";
        }

        /// <summary>
        /// Rebuilds the user dropdown for the chosen type: a "--Select--" entry with value -1, an
        /// "All" entry, then one entry per user keyed by user Id.
        /// </summary>
        protected void ddlUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears the status flags so a delete result or date error from an earlier
                // postback is not shown again.
                hdnIsDeleted.Value = "";
                hdnDateError.Value = "";

                TList<TblUsers> users = TblUsersBase.GetByUserType(Convert.ToInt32(ddlUserType.SelectedValue));

                ListItemCollection usersItemCollection = new ListItemCollection();
                //Add --Select-- option in the user dropdownlist.
                ListItem listItem = new ListItem();
                // The value -1 marks "no user chosen", and the show handler tests for it.
                listItem.Text = "--Select--";
                listItem.Value = "-1";
                usersItemCollection.Add(listItem);

                //Add All option
                listItem = new ListItem();
                // Type value "1" is labelled as farmers and every other type as customers.
                listItem.Text = ddlUserType.SelectedValue == "1" ? "All Farmers" : "All Customers";
                // The value "All" makes the queries use a subquery over every user of the type,
                // and makes the total balance a sum across users.
                listItem.Value = "All";
                usersItemCollection.Add(listItem);

                foreach (TblUsers user in users)
                {
                    listItem = new ListItem();
                    // The name parts are joined with single spaces, so an empty middle name leaves
                    // two spaces between the first and last names.
                    listItem.Text = user.FirstName + " " + user.MiddleName + " " + user.LastName;
                    listItem.Value = user.Id.ToString();
                    usersItemCollection.Add(listItem);
                }

                ddlUsers.DataSource = usersItemCollection;
                ddlUsers.DataTextField = "Text";
                ddlUsers.DataValueField = "Value";
                ddlUsers.DataBind();

                //Save user list in session to display total balance.
                Session["users"] = users;

                // A positive type enables the user list and preselects item 1, the "All" entry, so
                // the default view covers every user of that type; otherwise the list is disabled.
                if (long.Parse(ddlUserType.SelectedValue) > 0)
                {
                    ddlUsers.Enabled = true;
                    ddlUsers.Items[1].Selected = true;
                }
                else
                {
                    ddlUsers.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the dropdowns keep whatever state they
                // reached.
                LoggingHelper.log.Error(ex);
            }
        }

        //Show all entries of selected user as per selection.
        public void ShowEntriesAsPerSelection()
        {
            // Rebinds the grid for the current selection; the delete handler calls it after a
            // successful commit.
            try
            {
                int totalCount = 0;
                TList<TblUserRecord> userRecords = new TList<TblUserRecord>();

                // Records come back ordered by Date, so for a single user the last row holds the
                // latest running balance.
                if (ddlUsers.SelectedValue != "All")
                    userRecords = TblUserRecordBase.GetPaged(TblUserRecordColumn.UserId + " = "
                      + long.Parse(ddlUsers.SelectedValue), TblUserRecordColumn.Date.ToString(), 0, Int32.MaxValue, out totalCount);
                else
                    userRecords = TblUserRecordBase.GetPaged(TblUserRecordColumn.UserId + " IN (SELECT Id FROM TblUsers WHERE UserType = " + long.Parse(ddlUserType.SelectedValue) + " )"
                   , TblUserRecordColumn.Date.ToString(), 0, Int32.MaxValue, out totalCount);

                gvUserEntries.DataSource = userRecords;
                gvUserEntries.DataBind();

                if (ddlUsers.SelectedValue != "-1")
                    lblSelectedUser.Text = ddlUsers.SelectedItem.Text;
                else
                    lblSelectedUser.Text = "";

                // With no records the label shows 0. Otherwise one user's total is the last row's
                // balance, and "All" sums each user's latest balance.
                if (userRecords != null && userRecords.Count > 0)
                {

                    //Case 1:
                    if (ddlUsers.SelectedValue != "All")
                        lblTotalBalance.Text = "Total Balance: " + userRecords[userRecords.Count - 1].TotalBalance.ToString("0.00");//Set total balance.
                    else
                    {
                        //Case 2:

                        //Get user list from session variable.
                        if (Session["users"] != null)
                        {
                            // The list is the one stored when the type was last changed; if the
                            // session no longer holds it, the balance label is left unchanged.
                            TList<TblUsers> users = (TList<TblUsers>)Session["users"];

                            if (users != null)
                            {
                                // Example: user A has rows with balances 50 then 80, and user B
                                // has one row of 20, so the total is 80 + 20 = 100.
                                decimal totalBalance = 0;
                                foreach (TblUsers user in users)
                                {
                                    TList<TblUserRecord> recordsForUser = userRecords.FindAll(TblUserRecordColumn.UserId, user.Id);

                                    if (recordsForUser != null && recordsForUser.Count > 0)
                                    {
                                        // Sorting by date descending puts each user's latest
                                        // record at index 0.
                                        recordsForUser.Sort(TblUserRecordColumn.Date + " desc");
                                        totalBalance += recordsForUser[0].TotalBalance;
                                    }
                                }

                                lblTotalBalance.Text = "Total Balance: " + totalBalance.ToString("0.00");
                            }
                        }
                    }
                }
                else
                    lblTotalBalance.Text = "Total Balance: 0";
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
            }
        }

        //Delete entry for selected user.
        protected void btnDeleteEntry_Click(object sender, EventArgs e)
        {

            // The sender is the Delete button inside a grid row, and its NamingContainer is that
            // GridViewRow.
            Button btn = (Button)sender;

            if (btn != null)
            {
                GridViewRow row = (GridViewRow)btn.NamingContainer;
                if (row != null)
                {
                    // The record Id is read from the grid's DataKeys for the clicked row, not from
                    // the cell text.
                    long id = long.Parse(gvUserEntries.DataKeys[row.RowIndex].Values["Id"].ToString());

                    // Only runs when a specific user with a positive id is selected.
                    if (Convert.ToInt32(ddlUsers.SelectedValue) > 0)
                    {
                        TList<TblUserRecord> userRecords = TblUserRecordBase.GetByUserId(long.Parse(ddlUsers.SelectedValue));

                        if (userRecords != null && userRecords.Count > 0)
                        {

                            TblUserRecord data = userRecords.Find(TblUserRecordColumn.Id, id);
                            if (data != null)
                            {
                                // The record's position matters because only the records after it
                                // need their balances recomputed.
                                int index = userRecords.IndexOf(data);

                                decimal previousBalance = 0;
                                // A record at index 0 has no predecessor, so the chain restarts
                                // from a previous balance of 0.
                                if (index > 0)
                                {
                                    //Store last entry total balance to be used.
                                    previousBalance = userRecords[index - 1].TotalBalance;
                                }

                                //To handle transaction
                                TransactionManager tm = null;

                                try
                                {

                                    // Joins an existing transaction or creates one, and begins it
                                    // only if it is not already open, so the delete and the
                                    // balance updates commit or roll back together.
                                    tm = ConnectionScope.ValidateOrCreateTransaction(true);
                                    if (!tm.IsOpen)
                                    {
                                        tm.BeginTransaction();
                                    }
                                    // Delete entry.
                                    data.Delete();

                                    //Update all other entries after deletion.
                                    decimal prevBalance = previousBalance;
                                    // Each later record takes the running balance so far as its
                                    // previous balance. Example: with a previous balance of 100,
                                    // weight 10, price 5 and paid 30, the new total is 10*5 + 100
                                    // - 30 = 120, which then feeds the next record.
                                    for (int i = index + 1; i < userRecords.Count; i++)
                                    {
                                        userRecords[i].PreviousBalance = prevBalance;
                                        userRecords[i].TotalBalance = userRecords[i].TotalWeight * userRecords[i].Price + userRecords[i].PreviousBalance - userRecords[i].Paid;
                                        userRecords[i].Update();

                                        prevBalance = userRecords[i].TotalBalance;
                                    }

                                    // Commits only after every later record has been updated.
                                    tm.Commit();

                                    // Tells the client page that the delete succeeded before the
                                    // grid is rebound.
                                    hdnIsDeleted.Value = "true";
                                    hdnDateError.Value = "";
                                    ShowEntriesAsPerSelection();
                                }
                                catch (Exception ex)
                                {
                                    // Rolls back only a transaction that is still open; the
                                    // failure is reported through the hidden flag and the log.
                                    if (tm != null && tm.IsOpen)
                                    {
                                        tm.Rollback();
                                    }
                                    hdnIsDeleted.Value = "false";
                                    hdnDateError.Value = "";
                                    LoggingHelper.log.Error(ex);
                                }

                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Filters records by the user type, the user and an optional day, then binds them to the
        /// grid and sets the balance label.
        /// </summary>
        protected void btnShowRecord_Click(object sender, EventArgs e)
        {
            try
            {
                hdnDateError.Value = "";
                hdnIsDeleted.Value = "";

                // The AM/PM marker is stripped because the calendar handler writes a 24-hour time
                // followed by AM/PM. Empty text falls back to the current time.
                DateTime date = txtStartDate.Text.Trim() != "" ? Convert.ToDateTime(txtStartDate.Text.Trim().Replace("AM", "").Replace("PM", "").TrimEnd()) :
                   Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));

                if (date < DateTime.MinValue)
                    hdnDateError.Value = "Invalid Date";

                // Records are queried only when no date error was recorded.
                if (hdnDateError.Value == string.Empty)
                {
                    string where = "";
                    string columns = TblUserRecordColumn.Date.ToString();
                    int totalCount = 0;
                    TList<TblUserRecord> tblData = new TList<TblUserRecord>();
                    //Get all entries for selected user.
                    if (ddlUserType.SelectedValue != "-1" && ddlUsers.SelectedValue != "-1" && ddlUsers.SelectedValue != "All")
                    {
                        where = TblUserRecordColumn.UserId + " = " + long.Parse(ddlUsers.SelectedValue);
                        // Grid column 10 is shown only when one specific user is selected.
                        gvUserEntries.Columns[10].Visible = true;
                    }
                    else if (ddlUserType.SelectedValue != "-1" && (ddlUsers.SelectedValue == "-1" || ddlUsers.SelectedValue == "All"))
                    {
                        where = TblUserRecordColumn.UserId + " IN (SELECT Id FROM TblUsers WHERE UserType = " + long.Parse(ddlUserType.SelectedValue) + " )";
                        // Ordering by UserId and then Date groups the rows per user, with each
                        // group in date order.
                        columns = TblUserRecordColumn.UserId + "," + TblUserRecordColumn.Date;
                        gvUserEntries.Columns[10].Visible = false;
                    }
                    else
                    {
                        // With no type selected the where clause stays empty, so every record is
                        // returned, subject only to the date filter.
                        columns = TblUserRecordColumn.UserId + "," + TblUserRecordColumn.Date;
                        gvUserEntries.Columns[10].Visible = false;
                    }
                    //Check for date
                    if (txtStartDate.Text.Trim() != string.Empty)
                    {
                        where += (where != "" ? " AND " : "") + "cast([" + TblUserRecordColumn.Date + "] as date) = '" + date.ToString("yyyy/MM/dd") + "'";
                    }

                    // The date filter compares only the date part of Date and is appended with AND
                    // when a user filter exists.
                    tblData = TblUserRecordBase.GetPaged(where, columns, 0, Int32.MaxValue, out totalCount);
                    gvUserEntries.DataSource = tblData;
                    gvUserEntries.DataBind();

                    if (ddlUsers.SelectedValue != "-1")
                        lblSelectedUser.Text = ddlUsers.SelectedItem.Text;
                    else
                        lblSelectedUser.Text = "";


                    if (tblData != null && tblData.Count > 0)
                    {
                        //case 1
                        if (ddlUsers.SelectedValue != "All" && ddlUsers.SelectedValue != "-1")
                            lblTotalBalance.Text = "Total Balance: " + tblData[tblData.Count - 1].TotalBalance.ToString("0.00");//Set total balance.
                        else
                        {
                            //case 2
                            //Get user list from session variable.
                            if (Session["users"] != null)
                            {
                                TList<TblUsers> users = (TList<TblUsers>)Session["users"];

                                if (users != null)
                                {
                                    decimal totalBalance = 0;

                                    foreach (TblUsers user in users)
                                    {
                                        // Balances are summed as in ShowEntriesAsPerSelection,
                                        // taking each stored user's latest record among the rows
                                        // just returned.
                                        TList<TblUserRecord> recordsForUser = tblData.FindAll(TblUserRecordColumn.UserId, user.Id);

                                        if (recordsForUser != null && recordsForUser.Count > 0)
                                        {
                                            recordsForUser.Sort(TblUserRecordColumn.Date + " desc");
                                            totalBalance += recordsForUser[0].TotalBalance;
                                        }
                                    }

                                    lblTotalBalance.Text = "Total Balance: " + totalBalance.ToString("0.00");
                                }
                            }
                        }
                    }
                    else
                        lblTotalBalance.Text = "Total Balance: 0";
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself reloads it and drops every selection and status flag.
            Response.Redirect("ViewEntries.aspx");
        }


        protected void calStartDate_SelectionChanged(object sender, EventArgs e)
        {
            hdnDateError.Value = "";
            // A past or current date goes into the text box with the current clock time and an
            // AM/PM designator, which the show handler strips before parsing.
            if (calStartDate.SelectedDate <= DateTime.Now)
            {
                txtStartDate.Text = calStartDate.SelectedDate.ToString("MM/dd/yyyy");
                txtStartDate.Text += (" " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + " " +  DateTime.Now.ToString("tt",CultureInfo.InvariantCulture));
            }
            else
            {
                // For a future date the text box is reset to now and the error is exposed through
                // the hidden field.
                txtStartDate.Text = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt");
                hdnDateError.Value = "Date cannot be greate than today date";
            }
            // Hides the calendar once a date has been handled.
            calStartDate.Style[HtmlTextWriterStyle.Display] = "none";
        }

    }
}
