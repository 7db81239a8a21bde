namespace evreTra.MelroTec
{
    public partial class ArticleDetail
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Title;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Keywords;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Description;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_Cat;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Source;
        protected global::System.Web.UI.WebControls.TextBox TextBox_Content;
        protected global::System.Web.UI.WebControls.Button Button_Save;
    }
}
