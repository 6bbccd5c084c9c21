namespace WebPoultryFarmManager
{
    public partial class Users
    {
        protected global::System.Web.UI.WebControls.GridView gvUsers;
    }
}
