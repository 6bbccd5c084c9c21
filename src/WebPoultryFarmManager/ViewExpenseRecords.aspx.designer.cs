namespace WebPoultryFarmManager
{
    public partial class ViewExpenseRecords
    {
        protected global::System.Web.UI.UpdatePanel upnlViewEntry;

        protected global::System.Web.UI.WebControls.Label lblExpenseCategoryType;

        protected global::System.Web.UI.WebControls.DropDownList ddlExpCat;

        protected global::System.Web.UI.WebControls.Label lblDateRange;

        protected global::System.Web.UI.WebControls.TextBox txtStartDate;

        protected global::System.Web.UI.WebControls.Calendar calStartDate;

        protected global::System.Web.UI.WebControls.HiddenField hdnDateError;

        protected global::System.Web.UI.WebControls.Button btnShowByDate;

        protected global::System.Web.UI.WebControls.Button btnReset;

        protected global::System.Web.UI.WebControls.GridView gvExpenseEntries;

        protected global::System.Web.UI.WebControls.HiddenField hdnIsDeleted;
    }
}
