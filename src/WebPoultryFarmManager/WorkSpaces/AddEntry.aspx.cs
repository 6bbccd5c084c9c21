/*
 * Records a weighed, priced entry with a payment against one user's running balance. Choosing a
 * user type rebuilds the user list and locks the entry fields. Choosing a user loads that user's
 * newest balance and unlocks them. Saving inserts the record and, for an entry dated before now,
 * recomputes the balances of the user's records that follow it, all in one transaction. hdnIsSaved
 * and hdnIsCorrectDate report results back to the page, and each selection change clears
 * hdnIsSaved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PoultryFarmManager.ComponentLayer;
using PoultryFarmManager.Entities;
using PoultryFarmManager.Data;

using LoggingUtilities;

namespace WebPoultryFarmManager
{
    public partial class AddEntry : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Add Entry In Book";
        }

        /// <summary>
        /// Rebuilds the user list for the chosen type and returns the form to its no-user state,
        /// because any earlier user choice no longer applies.
        /// </summary>
        protected void ddlUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TList<TblUsers> usersList = PoultryFarmManager.ComponentLayer.TblUsersBase.GetByUserType(Convert.ToInt32(ddlUserType.SelectedValue));

                //Creating New List
                ListItemCollection itemList = new ListItemCollection();

                //Default Item in List
                ListItem item = new ListItem();
                // The "-1" value of this placeholder is what ValidateInputFields rejects and what
                // the positive-id test in ddlUsers_SelectedIndexChanged treats as no user.
                item.Text = "--Select--";
                item.Value = "-1";
                itemList.Add(item);

                //Iterating thro' Users
                foreach (TblUsers users in usersList)
                {
                    item = new ListItem();
                    // The three name parts are always joined with single spaces, so an empty
                    // middle name gives two spaces between first and last name.
                    item.Text = users.FirstName + " " + users.MiddleName + " " + users.LastName;
                    // The user id is stored as text and parsed back with long.Parse wherever a
                    // UserId is needed.
                    item.Value = users.Id.ToString();

                    //Adding to List
                    itemList.Add(item);
                }

                //Assigning List to Drop Down
                ddlUsers.DataSource = itemList;
                // ListItem exposes Text and Value properties, so these names bind each item's own
                // text and value.
                ddlUsers.DataTextField = "Text";
                ddlUsers.DataValueField = "Value";
                ddlUsers.DataBind();

                // Only a positive type value enables the user list and its validator; a
                // non-numeric value throws here and ends in the catch below.
                if (long.Parse(ddlUserType.SelectedValue) > 0)
                {
                    ddlUsers.Enabled = true;
                    rfvUser.Enabled = true;
                }
                else
                {
                    ddlUsers.Enabled = false;
                    rfvUser.Enabled = false;
                }

                // The user list was just rebuilt with the placeholder selected, so the entry
                // fields are locked until a user is chosen.
                txtTotalWeight.Enabled = false;
                txtPieces.Enabled = false;
                txtPrice.Enabled = false;
                txtTotalPrice.Enabled = false;
                txtAmountPaid.Enabled = false;
                txtDescription.Enabled = false;
                rfvTotalWeight.Enabled = false;
                rfvPieces.Enabled = false;
                rfvPrice.Enabled = false;
                rfvTotalPrice.Enabled = false;
                rfvAmountPaid.Enabled = false;

                // Reset to numeric strings rather than blanks, so they still pass the empty and
                // numeric checks in ValidateInputFields.
                txtTotalWeight.Text = "0";
                txtPieces.Text = "0";
                txtPrice.Text = "0.00";
                txtTotalPrice.Text = "0.00";
                txtAmountPaid.Text = "0.00";
                txtDescription.Text = "";

                txtPreviousBalance.Text = "0.00";
                txtTotalBalance.Text = "0.00";

                hdnIsSaved.Value = "";
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the selected user's latest balance and unlocks the entry fields only for a real
        /// user id.
        /// </summary>
        protected void ddlUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int count = 0;
                // The filter is "UserId = <id>", sorted by Date descending, with page 0 and size
                // 1, so at most the newest record comes back; count gets the total and is not
                // used.
                TList<TblUserRecord> userRecordList = PoultryFarmManager.ComponentLayer.TblUserRecordBase.GetPaged(TblUserRecordColumn.UserId.ToString() + " = " + long.Parse(ddlUsers.SelectedValue), TblUserRecordColumn.Date + " desc", 0, 1, out count);

                if (userRecordList != null && userRecordList.Count > 0)
                {
                    // Before a new entry both boxes show the same figure, since nothing has yet
                    // been added to or paid off the previous balance.
                    txtPreviousBalance.Text = userRecordList[0].TotalBalance.ToString("0.00");
                    txtTotalBalance.Text = userRecordList[0].TotalBalance.ToString("0.00");
                }
                else
                {
                    txtPreviousBalance.Text = "0.00";
                    txtTotalBalance.Text = "0.00";
                }

                // The placeholder id -1 fails this test, so it relocks the fields and resets their
                // values.
                if (long.Parse(ddlUsers.SelectedValue) > 0)
                {
                    txtTotalWeight.Enabled = true;
                    txtPieces.Enabled = true;
                    txtPrice.Enabled = true;
                    txtTotalPrice.Enabled = true;
                    txtAmountPaid.Enabled = true;
                    txtDescription.Enabled = true;
                    rfvTotalWeight.Enabled = true;
                    rfvPieces.Enabled = true;
                    rfvPrice.Enabled = true;
                    rfvTotalPrice.Enabled = true;
                    rfvAmountPaid.Enabled = true;
                }
                else
                {
                    txtTotalWeight.Enabled = false;
                    txtPieces.Enabled = false;
                    txtPrice.Enabled = false;
                    txtTotalPrice.Enabled = false;
                    txtAmountPaid.Enabled = false;
                    txtDescription.Enabled = false;
                    rfvTotalWeight.Enabled = false;
                    rfvPieces.Enabled = false;
                    rfvPrice.Enabled = false;
                    rfvTotalPrice.Enabled = false;
                    rfvAmountPaid.Enabled = false;

                    txtTotalWeight.Text = "0";
                    txtPieces.Text = "0";
                    txtPrice.Text = "0.00";
                    txtTotalPrice.Text = "0.00";
                    txtAmountPaid.Text = "0.00";
                    txtDescription.Text = "";
                }

                hdnIsSaved.Value = "";
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
            }
        }

        protected void btnSaveRecord_Click(object sender, EventArgs e)
        {
            // When validation fails nothing is written and hdnIsSaved becomes "false".
            if (ValidateInputFields() == true)
            {
                TransactionManager transactionManager = null;

                try
                {
                    // Calendar text pairs a 24-hour time with AM/PM, so the designator is removed
                    // before parsing; for example "14:07:09 PM" becomes "14:07:09". With no text,
                    // now is formatted to whole seconds and parsed back.
                    DateTime entryDateTime = txtEntryDate.Text.Trim() != "" ? Convert.ToDateTime(txtEntryDate.Text.Trim().Replace("AM", "").Replace("PM", "").TrimEnd()) : Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));

                    //Balance Calculations
                    decimal balance = 0;

                    // The insert and every follow-up update share this transaction, so Commit or
                    // Rollback applies to all of them together.
                    transactionManager = ConnectionScope.ValidateOrCreateTransaction(true);

                    if (!transactionManager.IsOpen)
                    {
                        transactionManager.BeginTransaction();
                    }

                    TblUserRecord recordItem = null;
                    TList<TblUserRecord> userRecordList = new TList<TblUserRecord>();
                    if (entryDateTime < DateTime.Now)
                    {
                        // The re-chaining loop below walks this list from the position after
                        // recordItem, so this list's order decides which records are recalculated.
                        userRecordList = PoultryFarmManager.ComponentLayer.TblUserRecordBase.GetByUserId(long.Parse(ddlUsers.SelectedValue));
                        // Matches this user's records dated before the entry day, compared as
                        // yyyyMMdd text, or dated on that same day, matched as yyyy-MM-dd. For
                        // month 3 and day 5 the parts are "0305" and "-03-05". Because the test
                        // uses the day and not the time, the predecessor can be a record later on
                        // the same day.
                        string filterString = TblUserRecordColumn.UserId + " = " + long.Parse(ddlUsers.SelectedValue) + " AND ([" + TblUserRecordColumn.Date + "] < '" + entryDateTime.Year + (entryDateTime.Month < 10 ? "0" : "") + entryDateTime.Month + (entryDateTime.Day < 10 ? "0" : "") + entryDateTime.Day + "' OR " + "CAST([" + TblUserRecordColumn.Date + "] AS DATE) LIKE '%" + entryDateTime.Year + "-" + (entryDateTime.Month < 10 ? "0" : "") + entryDateTime.Month + "-" + (entryDateTime.Day < 10 ? "0" : "") + entryDateTime.Day + "%')";
                        int count = 0;
                        
                        // Sorting by Date descending with page size 1 picks the latest matching
                        // record as the predecessor.
                        TList<TblUserRecord> userRecordPreviousList = PoultryFarmManager.ComponentLayer.TblUserRecordBase.GetPaged(filterString, TblUserRecordColumn.Date + " desc", 0, 1, out count);
                        if (userRecordPreviousList != null && userRecordPreviousList.Count > 0)
                        {
                            // The predecessor is kept so its position in userRecordList marks
                            // where re-chaining starts.
                            recordItem = userRecordPreviousList[0];
                            balance = userRecordPreviousList[0].TotalBalance;
                        }
                        else
                            balance = 0;
                    }
                    else
                        balance = decimal.Parse(txtPreviousBalance.Text.Trim());

                    TblUserRecord item = new TblUserRecord();

                    item.Date = entryDateTime;
                    item.UserId = long.Parse(ddlUsers.SelectedValue);
                    item.TotalWeight = decimal.Parse(txtTotalWeight.Text.Trim());
                    item.Pieces = long.Parse(txtPieces.Text.Trim());
                    item.Price = decimal.Parse(txtPrice.Text.Trim());
                    // The total price comes from weight times price here; the txtTotalPrice text
                    // is only validated and never saved.
                    item.TotalPrice = item.TotalWeight * item.Price;
                    item.PreviousBalance = balance;
                    item.Paid = decimal.Parse(txtAmountPaid.Text.Trim());
                    // For example, weight 10 at price 2.50 with previous balance 100 and 20 paid
                    // gives 25 + 100 - 20 = 105.
                    item.TotalBalance = (item.TotalWeight * item.Price) + item.PreviousBalance - item.Paid;
                    item.Description = txtDescription.Text.Trim();

                    // The record is inserted first, so its TotalBalance can seed the chain of
                    // updates below.
                    item.Insert();

                    if (entryDateTime < DateTime.Now)
                    {
                        // If there is no predecessor, or IndexOf does not find it, index stays -1
                        // and every record in the list is recalculated.
                        int index = -1;
                        if (recordItem != null)
                        {
                            index = userRecordList.IndexOf(recordItem);
                        }

                        decimal totalBalance = item.TotalBalance;
                        // Each record's previous balance becomes the running total, and its own
                        // total feeds the next record. For example, after 105, a record of 4 at 5
                        // with nothing paid becomes 105 + 20 = 125.
                        for (int i = index + 1; i < userRecordList.Count; i++)
                        {
                            userRecordList[i].PreviousBalance = totalBalance;
                            userRecordList[i].TotalBalance = (userRecordList[i].TotalWeight * userRecordList[i].Price) + userRecordList[i].PreviousBalance - (userRecordList[i].Paid);
                            userRecordList[i].Update();

                            totalBalance = userRecordList[i].TotalBalance;
                        }
                    }

                    transactionManager.Commit();

                    // "true" is set only after the commit succeeds, and the page reads it to
                    // report the save.
                    hdnIsSaved.Value = "true";

                    //Clear values
                    txtTotalWeight.Text = "0";
                    // The user selection is kept, so another entry for the same user can follow
                    // without choosing again.
                    txtPieces.Text = "0";
                    txtPrice.Text = "0.00";
                    txtTotalPrice.Text = "0.00";
                    txtAmountPaid.Text = "0.00";
                    txtDescription.Text = "";

                    int count1 = 0;
                    // This reloads the newest record by date, so after a backdated entry the boxes
                    // show the latest balance and not the balance of the inserted record.
                    TList<TblUserRecord> userRecordList2 = PoultryFarmManager.ComponentLayer.TblUserRecordBase.GetPaged(TblUserRecordColumn.UserId.ToString() + " = " + long.Parse(ddlUsers.SelectedValue), TblUserRecordColumn.Date + " desc", 0, 1, out count1);

                    if (userRecordList2 != null && userRecordList2.Count > 0)
                    {
                        txtPreviousBalance.Text = userRecordList2[0].TotalBalance.ToString("0.00");
                        txtTotalBalance.Text = userRecordList2[0].TotalBalance.ToString("0.00");
                    }
                    else
                    {
                        txtPreviousBalance.Text = "0.00";
                        txtTotalBalance.Text = "0.00";
                    }
                }
                catch (Exception ex)
                {
                    // Rollback is attempted only while the transaction is open, so a failure
                    // before or after the transaction still reaches the logging below.
                    if (transactionManager != null && transactionManager.IsOpen)
                    {
                        transactionManager.Rollback();
                    }
                    hdnIsSaved.Value = "false";
                    LoggingHelper.log.Error(ex);
                }
            }
            else
                hdnIsSaved.Value = "false";
        }

        /// <summary>
        /// Returns false at the first failing check, in this order: both lists, then each numeric
        /// box. The description box is not checked.
        /// </summary>
        protected bool ValidateInputFields()
        {
            bool isValid = true;

            try
            {
                if (ddlUserType.SelectedValue == "-1")
                    return false;

                if (ddlUsers.SelectedValue == "-1")
                    return false;

                if (txtTotalWeight.Text == "" || IsNumeric(txtTotalWeight) == false)
                    return false;

                if (txtPieces.Text == "" || IsNumeric(txtPieces) == false)
                    return false;

                if (txtPrice.Text == "" || IsNumeric(txtPrice) == false)
                    return false;

                if (txtTotalPrice.Text == "" || IsNumeric(txtTotalPrice) == false)
                    return false;

                if (txtPreviousBalance.Text == "" || IsNumeric(txtPreviousBalance) == false)
                    return false;

                if (txtAmountPaid.Text == "" || IsNumeric(txtAmountPaid) == false)
                    return false;

                if (txtTotalBalance.Text == "" || IsNumeric(txtTotalBalance) == false)
                    return false;
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
            }

            return isValid;
        }

        /// <summary>
        /// Accepts any trimmed text that Double.TryParse accepts under the current culture; for
        /// example "12.5" passes and "abc" fails.
        /// </summary>
        protected bool IsNumeric(TextBox txt)
        {
            double retNum;
            bool isNum = Double.TryParse(txt.Text.Trim(), out retNum);

            if (isNum)
                return true;

            return false;
        }

        /// <summary>
        /// A pick that is today or earlier is kept with the current time of day added; a future
        /// pick is replaced by now and hdnIsCorrectDate is set to "false".
        /// </summary>
        protected void Calendar1_SelectionChanged(object sender, EventArgs e)
        {
            hdnIsSaved.Value = "";
            hdnIsCorrectDate.Value = "";

            // SelectedDate has a midnight time, so picking today satisfies this test.
            if (Calendar1.SelectedDate <= DateTime.Now)
            {
                txtEntryDate.Text = Calendar1.SelectedDate.ToString("MM/dd/yyyy");
                txtEntryDate.Text += " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + " " + DateTime.Now.ToString("tt", System.Globalization.CultureInfo.InvariantCulture);
                hdnIsCorrectDate.Value = "true";
            }
            else
            {
                txtEntryDate.Text = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss tt");
                hdnIsCorrectDate.Value = "false";
            }

            // The calendar is hidden with an inline display style once a date has been handled.
            Calendar1.Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }
}
