namespace evreTra.Web.Admin
{
    public partial class AccountListForm
    {
        protected global::System.Web.UI.WebControls.GridView GridView_UserList;
    }
}
