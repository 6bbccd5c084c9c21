/*
 * Shows every expense category in a grid and deletes one on request, refusing when any expense
 * record still uses it.
 */
using System;
using LoggingUtilities;
using PoultryFarmManager.ComponentLayer;

namespace WebPoultryFarmManager
{
    public partial class ViewExpenseCategories : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "View Expense Categories";
            // The grid is bound only on the first request; the delete handler rebinds it itself
            // after a deletion.
            if (!Page.IsPostBack)
            {
                try
                {
                    //Get all categories.
                    var data = ExpenseCategoryBase.GetAll();
                    gvExpenseCategory.DataSource = data;
                    gvExpenseCategory.DataBind();

                }
                catch (Exception ex)
                {
                    LoggingHelper.log.Error(ex);
                }
            }
        }

        protected void btnDeleteEntry_Click(object sender, EventArgs e)
        {
            try
            {
                System.Web.UI.WebControls.Button btn = (System.Web.UI.WebControls.Button)sender;

                if (btn != null)
                {
                    System.Web.UI.WebControls.GridViewRow row = (System.Web.UI.WebControls.GridViewRow)btn.NamingContainer;
                    if (row != null)
                    {
                        // The category Id comes from the clicked row's DataKeys.
                        long id = long.Parse(gvExpenseCategory.DataKeys[row.RowIndex].Values["Id"].ToString());
                        var data = ExpenseRecordBase.GetByExpenseCatId(id);

                        // Any expense record linked to the category blocks the delete, and the
                        // message is passed to the page through the hidden field.
                        if (data != null && data.Count > 0)
                        {
                            hdnDeleteMsg.Value = "This expense category cannot be deleted, it has expense entries.";
                        }
                        else
                        {
                            //Get expense category by Id.
                            ExpenseCategory expenseCat = ExpenseCategoryBase.GetById(id);
                            if (expenseCat != null)
                                expenseCat.Delete(); //Delete entry
                            // The success message is set even when no category with that Id was
                            // found.
                            hdnDeleteMsg.Value = "Expense category deleted successfully";
                            // Rebinds from a fresh read so the deleted category disappears from
                            // the grid.
                            var alldata = ExpenseCategoryBase.GetAll();
                            gvExpenseCategory.DataSource = alldata;
                            gvExpenseCategory.DataBind();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the grid and message keep their previous
                // values.
                LoggingHelper.log.Error(ex);
            }

        }

    }
}
