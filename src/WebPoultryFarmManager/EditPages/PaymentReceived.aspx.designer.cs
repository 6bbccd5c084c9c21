namespace WebPoultryFarmManager
{
    public partial class PaymentReceived
    {
        protected global::System.Web.UI.UpdatePanel upnlPaymentReceived;
        protected global::System.Web.UI.WebControls.Label lblViewDate;
        protected global::System.Web.UI.WebControls.TextBox txtViewDate;
        protected global::System.Web.UI.WebControls.Calendar calViewDate;
        protected global::System.Web.UI.WebControls.HiddenField hdnDateError;
        protected global::System.Web.UI.WebControls.Button btnShowRecord;
        protected global::System.Web.UI.WebControls.Label lblRecordDate;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblPaymentReceived;
    }
}
