namespace evreTra.Web.Admin
{
    public partial class RoleListForm
    {
        protected global::System.Web.UI.WebControls.TextBox TextBox_RoleName;

        protected global::System.Web.UI.WebControls.Button Button_Add;

        protected global::System.Web.UI.WebControls.GridView GridView_Roles;
    }
}
