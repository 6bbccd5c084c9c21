namespace WebPoultryFarmManager
{
    public partial class EditExpenseRecord
    {
        protected global::System.Web.UI.UpdatePanel upnlAddExpenseRecord;
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblEntryDate;
        protected global::System.Web.UI.WebControls.TextBox txtEntryDate;
        protected global::System.Web.UI.WebControls.Calendar Calendar1;
        protected global::System.Web.UI.WebControls.Label lblExpenseCategoryType;
        protected global::System.Web.UI.WebControls.DropDownList ddlExpCat;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvExpCatType;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.WebControls.TextBox txtExepnseCost;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvExpCost;
        protected global::System.Web.UI.WebControls.Label lblDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Button btnSaveRecord;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsSaved;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsCorrectDate;
    }
}
