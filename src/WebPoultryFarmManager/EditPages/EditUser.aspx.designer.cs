namespace WebPoultryFarmManager
{
    public partial class EditUser
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblFirstName;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFirstName;
        protected global::System.Web.UI.WebControls.Label lblMiddleName;
        protected global::System.Web.UI.WebControls.TextBox txtMiddleName;
        protected global::System.Web.UI.WebControls.Label lblLastName;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLastName;
        protected global::System.Web.UI.WebControls.Label lblLandlineNo;
        protected global::System.Web.UI.WebControls.TextBox txtLandlineNo;
        protected global::System.Web.UI.WebControls.Label lblMobileNo;
        protected global::System.Web.UI.WebControls.TextBox txtMobileNo;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.Label lblUserType;
        protected global::System.Web.UI.WebControls.DropDownList ddlUserType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUserType;
        protected global::System.Web.UI.WebControls.Button btnUpdateUser;
    }
}
