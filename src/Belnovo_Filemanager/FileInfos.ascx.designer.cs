namespace evreTra.Belnovo_Filemanager
{
    public partial class FileInfos
    {
        protected global::System.Web.UI.WebControls.TextBox TextBox_Path;

        protected global::System.Web.UI.WebControls.TextBox TextBox_Content;

        protected global::System.Web.UI.WebControls.Button Button_Save;
    }
}
