/*
 * Admin page that hosts a ChangePassword control; its code-behind does no work of its own on load.
 */
namespace evreTra.Web.Admin 
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    

	public class AccountForm : System.Web.UI.Page
	{
		protected ChangePassword ChangePassword1;

		
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

	}
}
