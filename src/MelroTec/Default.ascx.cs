/*
 * Rebuilds the site's default page on demand through TemplateHelper and confirms completion in
 * Label_Resault.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evreTra.MelroTec
{
    public partial class Default : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void LinkButton_BuildingDefaultPage_Click(object sender, EventArgs e)
        {
            TemplateHelper.BuildingDefaultPage();
            Label_Resault.Text = "首页生成完毕";
        }
    }
}
