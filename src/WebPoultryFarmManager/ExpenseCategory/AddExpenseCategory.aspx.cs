/*
 * Adds a new expense category from a single text box. The trimmed name is inserted, the box is
 * cleared and a success alert is registered. If the insert throws, the error is logged, and a
 * duplicate-name alert appears only when the exception message mentions the IX_ExpenseCategory
 * index.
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
using PoultryFarmManager.Data;
using LoggingUtilities;


namespace WebPoultryFarmManager
{
    public partial class AddExpenseCategory : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Add Expense Category";
        }

        protected void btnAddExpenseCategory_Click(object sender, EventArgs e)
        {
            try
            {
                ExpenseCategory expCategory = new ExpenseCategory();
                expCategory.Name = txtExpenseCategory.Text.Trim();
                expCategory.Insert();
                this.txtExpenseCategory.Text = "";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "success", "<script>alert('New Expense category added successfully')</script>");
            }
            catch (Exception ex)
            {
                LoggingHelper.log.Error(ex);
                // Duplicates are recognised by finding the index name in the message text, so any
                // other failure shows the user no alert at all.
                if (ex.Message.Contains("IX_ExpenseCategory"))
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "error", "<script>alert('Expense category with same name already exists.')</script>");
                }
            }
        }
    }
}
