/*
 * Handles both adding and editing an expense record, depending on whether an id query string is
 * present. The first load fills the category dropdown with a "--Select--" placeholder and then
 * every category, and in edit mode it preloads the record's fields. Save validates the inputs,
 * builds a record from the form, inserts or updates it, and writes the outcome into the hdnIsSaved
 * hidden field. The calendar handler puts the chosen day into the date box, replaces a future day
 * with the current moment, and records which case happened in hdnIsCorrectDate.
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
    public partial class AddExpenseRecord : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = Request.QueryString["id"] == null ? "Add Expense Entry" : "Edit Expense Entry";
            if (!Page.IsPostBack)
            {

                TList<ExpenseCategory> objExpCatList = ExpenseCategoryBase.GetAll();
                ListItemCollection objListItems = new ListItemCollection();
                ListItem objListItem = new ListItem();
                objListItem.Text = "--Select--";
                // The value -1 marks the placeholder; ValidateInputFields rejects it, and the form
                // is reset to it after a save.
                objListItem.Value = "-1";
                objListItems.Add(objListItem);


                foreach (ExpenseCategory objExpCat in objExpCatList)
                {
                    objListItem = new ListItem();
                    objListItem.Text = objExpCat.Name;
                    objListItem.Value = objExpCat.Id.ToString();
                    objListItems.Add(objListItem);

                }
                ddlExpCat.DataSource = objListItems;
                ddlExpCat.DataTextField = "Text";
                ddlExpCat.DataValueField = "Value";
                ddlExpCat.DataBind();

                if (Request.QueryString["id"] != null)
                {
                    ExpenseRecord objExpRecord = ExpenseRecordBase.GetById(long.Parse(Request.QueryString["id"].ToString()));
                    if (objExpRecord != null)
                    {
                        Calendar1.SelectedDate = objExpRecord.Date;
                        // The format pairs a 24-hour hour with an AM/PM suffix, for example hour
                        // 14 followed by PM; the save handler strips the suffix before parsing.
                        txtEntryDate.Text = objExpRecord.Date.ToString("MM/dd/yyyy HH:mm:ss tt");
                        txtExepnseCost.Text = Convert.ToString(objExpRecord.Cost);
                        txtDescription.Text = objExpRecord.Description;
                        // The stored category id must match one of the dropdown values, or setting
                        // SelectedValue throws, and nothing here catches that.
                        ddlExpCat.SelectedValue = Convert.ToString(objExpRecord.ExpenseCatId);
                    }
                    this.btnSaveRecord.Text = "Update Record";
                }
            }
        }

        protected void btnSaveRecord_Click(object sender, EventArgs e)
        {
            // When validation fails, nothing is saved and hdnIsSaved keeps its previous value.
            if (ValidateInputFields())
            {
                try
                {
                    // AM/PM is removed because the box can hold a 24-hour time followed by a
                    // suffix that may not agree with it. Parsing uses the server's current
                    // culture. An empty box falls back to the current time, formatted and then
                    // reparsed to whole seconds.
                    DateTime recordDate = txtEntryDate.Text.Trim() != "" ? Convert.ToDateTime(txtEntryDate.Text.Trim().Replace("AM", "").Replace("PM", "").TrimEnd()) : Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                    ExpenseRecord objExpRec = new ExpenseRecord();
                    // Id is set only in edit mode, so Update targets the existing row, while
                    // Insert is used when no id is given.
                    if (Request.QueryString["id"] != null)
                        objExpRec.Id = long.Parse(Request.QueryString["id"].ToString());
                    objExpRec.Date = recordDate;
                    objExpRec.ExpenseCatId = long.Parse(ddlExpCat.SelectedValue);
                    objExpRec.Cost = decimal.Parse(txtExepnseCost.Text.Trim());
                    objExpRec.Description = txtDescription.Text.Trim();
                    if (Request.QueryString["id"] == null)
                        objExpRec.Insert();
                    else
                        objExpRec.Update();
                    // The outcome is signalled as "updated" or "saved" here, or as "false" by the
                    // catch block on any exception.
                    hdnIsSaved.Value = Request.QueryString["id"] != null ? "updated" : "saved";

                    // The category, cost and description are reset after both an insert and an
                    // update, but the date box keeps its value.
                    ddlExpCat.SelectedValue = "-1";
                    txtExepnseCost.Text = "";
                    txtDescription.Text = "";
                }
                catch (System.Exception ex)
                {
                    LoggingHelper.log.Error(ex);
                    hdnIsSaved.Value = "false";
                }
            }
        }

        /// <summary>
        /// Returns false when the category is the placeholder, the cost is empty or not numeric, or
        /// the date box is empty. The cost check returns at once, while the other checks only clear
        /// the flag. If an exception occurs, it is logged and the flag as set so far is returned.
        /// </summary>
        protected bool ValidateInputFields()
        {
            bool isValid = true;
            try
            {
                if (this.ddlExpCat.SelectedValue == "-1")
                    isValid = false;

                if (this.txtExepnseCost.Text == "" || !IsNumeric(this.txtExepnseCost))
                    return false;

                if (this.txtEntryDate.Text == "")
                    isValid = false;
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
            }
            return isValid;
        }

        /// <summary>
        /// Accepts any trimmed text that Double.TryParse accepts under the current culture, such as
        /// "12.50" or "1e3". The save handler later uses decimal.Parse, which rejects "1e3"; that
        /// failure lands in the save catch and sets hdnIsSaved to "false".
        /// </summary>
        protected bool IsNumeric(TextBox txt)
        {
            double output;
            if (Double.TryParse(txt.Text.Trim(), out output))
                return true;
            return false;
        }

        /// <summary>
        /// Both hidden flags are cleared first, so they reflect only this selection.
        /// </summary>
        protected void Calendar1_SelectionChanged(object sender, EventArgs e)
        {
            hdnIsSaved.Value = "";
            hdnIsCorrectDate.Value = "";
            // For today or a past day, the picked date is kept and combined with the current clock
            // time, whose parts are not zero-padded, for example 9:5:3 AM.
            if (Calendar1.SelectedDate <= DateTime.Now)
            {
                txtEntryDate.Text = Calendar1.SelectedDate.ToString("MM/dd/yyyy");
                txtEntryDate.Text += " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + " " + DateTime.Now.ToString("tt", CultureInfo.InvariantCulture);
                hdnIsCorrectDate.Value = "true";
            }
            else
            {
                // A future day is replaced by the current moment and flagged "false".
                txtEntryDate.Text = (DateTime.Now).ToString("MM/dd/yyyy HH:mm:ss tt");
                hdnIsCorrectDate.Value = "false";
            }
            // The calendar is hidden again after every selection, whichever branch ran.
            Calendar1.Style[HtmlTextWriterStyle.Display] = "none";
        }
    }
}
