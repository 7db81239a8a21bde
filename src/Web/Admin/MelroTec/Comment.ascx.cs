/*
 * Declares a GridView and a LinqDataSource for the control's markup and runs no code of its own
 * when the page loads.
 */
namespace evreTra.Web.Admin.MelroTec
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using evreTra.Web;

    public class Comment : System.Web.UI.UserControl
    {
        protected GridView GridView1;
        protected LinqDataSource LinqDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
