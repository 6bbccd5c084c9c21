namespace WebPoultryFarmManager
{
    public partial class ViewEntries
    {
        protected global::System.Web.UI.UpdatePanel upnlViewEntry;
        protected global::System.Web.UI.WebControls.Label lblUserType;
        protected global::System.Web.UI.WebControls.DropDownList ddlUserType;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.WebControls.DropDownList ddlUsers;
        protected global::System.Web.UI.WebControls.Label lblDateRange;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.Calendar calStartDate;
        protected global::System.Web.UI.WebControls.HiddenField hdnDateError;
        protected global::System.Web.UI.WebControls.Button btnShowRecord;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Label lblSelectedUser;
        protected global::System.Web.UI.WebControls.Label lblTotalBalance;
        protected global::System.Web.UI.WebControls.GridView gvUserEntries;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsDeleted;
    }
}
