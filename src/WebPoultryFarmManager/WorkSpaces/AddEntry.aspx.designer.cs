namespace WebPoultryFarmManager
{
    public partial class AddEntry
    {
        protected global::System.Web.UI.UpdatePanel upnlAddEntry;
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblEntryDate;
        protected global::System.Web.UI.WebControls.TextBox txtEntryDate;
        protected global::System.Web.UI.WebControls.Calendar Calendar1;
        protected global::System.Web.UI.WebControls.Label lblUserType;
        protected global::System.Web.UI.WebControls.DropDownList ddlUserType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUserType;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.WebControls.DropDownList ddlUsers;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUser;
        protected global::System.Web.UI.WebControls.Label lblTotalWeight;
        protected global::System.Web.UI.WebControls.TextBox txtTotalWeight;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTotalWeight;
        protected global::System.Web.UI.WebControls.Label lblpieces;
        protected global::System.Web.UI.WebControls.TextBox txtPieces;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPieces;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPrice;
        protected global::System.Web.UI.WebControls.Label lblTotalPrice;
        protected global::System.Web.UI.WebControls.TextBox txtTotalPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTotalPrice;
        protected global::System.Web.UI.WebControls.Label lblPreviousBalance;
        protected global::System.Web.UI.WebControls.TextBox txtPreviousBalance;
        protected global::System.Web.UI.WebControls.Label lblAmountPaid;
        protected global::System.Web.UI.WebControls.TextBox txtAmountPaid;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAmountPaid;
        protected global::System.Web.UI.WebControls.Label lblTotalBalance;
        protected global::System.Web.UI.WebControls.TextBox txtTotalBalance;
        protected global::System.Web.UI.WebControls.Label lblDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Button btnSaveRecord;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsSaved;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsCorrectDate;
    }
}
