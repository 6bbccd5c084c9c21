namespace WebPoultryFarmManager
{
    public partial class ViewExpenseCategories
    {
        protected global::System.Web.UI.UpdatePanel upnlViewEntry;
        protected global::System.Web.UI.WebControls.GridView gvExpenseCategory;
        protected global::System.Web.UI.WebControls.HiddenField hdnDeleteMsg;
    }
}
