/*
 * Shows every user in a grid, querying only on the first request; postbacks leave the grid as it
 * was bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PoultryFarmManager.ComponentLayer;
using PoultryFarmManager.Entities;
using PoultryFarmManager.Data;

using LoggingUtilities;

namespace WebPoultryFarmManager
{
    public partial class Users : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Manage Users";

            // The query and binding run only on the first request and are skipped on postbacks.
            if (!Page.IsPostBack)
            {
                try
                {
                    TList<TblUsers> usersList = PoultryFarmManager.ComponentLayer.TblUsersBase.GetAll();

                    gvUsers.DataSource = usersList;
                    gvUsers.DataBind();
                }
                catch (Exception ex)
                {
                    // A failed query is logged and the page still renders, with the grid left
                    // unbound.
                    LoggingHelper.log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Data rows are singled out here, but no row is changed.
        /// </summary>
        protected void gvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }
    }
}
