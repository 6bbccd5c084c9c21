/*
 * Loads the user named by the uId query string into a form on first display, and writes the edited
 * fields back to that same user when the update button is clicked. Each handler looks the user up
 * by id again instead of keeping it between requests. Any parse or data failure is logged and
 * otherwise swallowed, so the form stays as it was and no message appears.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PoultryFarmManager.ComponentLayer;
using PoultryFarmManager.Entities;
using PoultryFarmManager.Data;
using LoggingUtilities;
namespace WebPoultryFarmManager
{
    public partial class EditUser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Edit User";

            // The form is filled only on the first request; on postback the posted values must
            // survive so the click handler can read the user's edits.
            if (!Page.IsPostBack)
            {
                try
                {
                    if (Request.QueryString["uId"] != null)
                    {
                        // The query value is trimmed and then parsed, so a non-numeric or
                        // out-of-range id throws and ends up in the catch below.
                        long uId = long.Parse(Convert.ToString(Request.QueryString["uId"]).Trim());
                        TblUsers objUser = TblUsersBase.GetById(uId);
                        if (objUser != null)
                        {
                            txtFirstName.Text = objUser.FirstName;
                            txtMiddleName.Text = objUser.MiddleName;
                            txtLastName.Text = objUser.LastName;
                            txtLandlineNo.Text = objUser.LandlineNumber;
                            txtMobileNo.Text = objUser.MobileNumber;
                            txtAddress.Text = objUser.Address;
                            // The dropdown must contain an item whose value equals the stored user
                            // type; otherwise setting SelectedValue throws and the error is
                            // logged.
                            ddlUserType.SelectedValue = objUser.UserType.ToString();

                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggingHelper.log.Error(ex);

                }
            }
        }

        protected void btnUpdateUser_Click(object sender, EventArgs e)
        {
            try
            {
                // The id is read from the query string again, so the URL must still carry uId on
                // postback; if it is absent, this parse chain throws and the failure is only
                // logged.
                long uId = long.Parse(Convert.ToString(Request.QueryString["uId"]).Trim());

                TblUsers objUser = TblUsersBase.GetById(uId);

                if (objUser != null)
                {
                    objUser.FirstName = txtFirstName.Text.Trim();
                    objUser.MiddleName = txtMiddleName.Text.Trim();
                    objUser.LastName = txtLastName.Text.Trim();
                    objUser.LandlineNumber = txtLandlineNo.Text.Trim();
                    objUser.MobileNumber = txtMobileNo.Text.Trim();
                    objUser.Address = txtAddress.Text.Trim();
                    objUser.UserType = Convert.ToInt32(ddlUserType.SelectedValue);
                    objUser.Update();
                    // The alert is registered only after Update returns without throwing.
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "success", "<script>alert('User record updated successfully')</script>");
                }
            }
            catch (Exception ex)
            {

                LoggingHelper.log.Error(ex);
            }
        }
    }
}
