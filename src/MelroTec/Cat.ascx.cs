/*
 * Admin control whose command handlers each take the category value carried in CommandArgument.
 * Each passes it to a TemplateHelper routine that builds that category's article pages, list page
 * or sitemap, and reports completion in Label_Resault.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace evreTra.MelroTec
{
    public partial class Cat : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        //生成单独一篇文章的页面文件
        protected void Command_BuildingPage(object sender, CommandEventArgs e)
        {
            // CommandArgument must convert to an integer here and in the list handler, while the
            // sitemap handler passes it on as a string.
            TemplateHelper.BuildingArticleByCat(Convert.ToInt32(e.CommandArgument));
            Label_Resault.Text = e.CommandArgument.ToString() + "文章生成完毕";
        }
        //生成分类列表
        protected void Command_BuildingList(object sender, CommandEventArgs e)
        {
            TemplateHelper.BuildingCatListPage(Convert.ToInt32(e.CommandArgument), true);
            Label_Resault.Text = e.CommandArgument.ToString() + "列表生成完毕";


        }
        protected void Command_BuildingSiteMap(object sender, CommandEventArgs e)
        {
            TemplateHelper.BuildingSitemap(e.CommandArgument.ToString());
            Label_Resault.Text = e.CommandArgument.ToString() + "SiteMap生成完毕";
        }
    }
}
