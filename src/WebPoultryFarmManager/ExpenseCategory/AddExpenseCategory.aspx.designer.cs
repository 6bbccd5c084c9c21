namespace WebPoultryFarmManager
{
    public partial class AddExpenseCategory
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblExpenseCategory;
        protected global::System.Web.UI.WebControls.TextBox txtExpenseCategory;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvExpenseCategory;
        protected global::System.Web.UI.WebControls.Button btnAddExpenseCategory;
    }
}
