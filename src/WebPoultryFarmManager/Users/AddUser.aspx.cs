/*
 * Creates a new user from the form fields. On click, the trimmed text values and the parsed user
 * type are copied into a new TblUsers and inserted. The form is then cleared and a success alert
 * is registered. Any exception, including a user type that is not an integer, is only logged, and
 * the entered values stay on the form.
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
    public partial class AddUser :  System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Add User";
        }

        protected void btnAddUser_Click(object sender, EventArgs e)
        {
            try
            {
                TblUsers objUser = new TblUsers();
                objUser.FirstName = txtFirstName.Text.Trim();
                objUser.MiddleName = txtMiddleName.Text.Trim();
                objUser.LastName = txtLastName.Text.Trim();
                objUser.LandlineNumber = txtLandlineNo.Text.Trim();
                objUser.MobileNumber = txtMobileNo.Text.Trim();
                objUser.Address = txtAddress.Text.Trim();
                objUser.UserType =Convert.ToInt32(ddlUserType.SelectedValue);
                objUser.Insert();
                ClearForm();
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "success", "<script>alert('User record added successfully')</script>");
            }
            catch (Exception ex)
            {

                LoggingHelper.log.Error(ex);
            }
        }

        /// <summary>
        /// Empties every text box and resets the user type to "-1"; the dropdown must contain that
        /// value as an item, or setting SelectedValue throws. It is called only after Insert
        /// succeeds, so after a failure the input remains for correction.
        /// </summary>
        public void ClearForm()
        {
            txtFirstName.Text = string.Empty;
            txtMiddleName.Text = string.Empty;
            txtLastName.Text = string.Empty;
            txtLandlineNo.Text = string.Empty;
            txtMobileNo.Text = string.Empty;
            txtAddress.Text = string.Empty;
            ddlUserType.SelectedValue = "-1";
        }
    }
}
