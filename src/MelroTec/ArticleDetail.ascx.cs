/*
 * Edits one article in a user control. Page_Load fills the category list and, on the first request
 * only, either prefills the source box from the current member's Comment (no id in the query) or
 * loads the article whose ID matches id. Button_Save_Click uses the same id to choose between
 * inserting a new article and updating the existing one. After submitting, it regenerates the
 * article page, the default page and the RSS feed and, when the article's Path matches a category,
 * that category's list page and feed, then redirects to the article list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using evreTra.Web;

namespace evreTra.MelroTec
{
    public partial class ArticleDetail : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The data context is opened before the postback check, so on postbacks it is created
            // and disposed with nothing else in this block running.
            using (var bc = new EvreTraDataClassesDataContext())
            {
                //返回
                if (this.Page.IsPostBack)
                    return;

                //类别
                DropDownList_Cat.DataSource = bc.MelroTec_Categories.ToList();
                // Binding is skipped on postback so that rebinding cannot reset the selection
                // before Button_Save_Click reads SelectedValue.
                DropDownList_Cat.DataBind();

                if (String.IsNullOrEmpty(Request["id"]))
                {
                    var user = System.Web.Security.Membership.GetUser(HttpContext.Current.User.Identity.Name);
                    TextBox_Source.Text = user.Comment;
                    return;
                }

                //绑定文章信息
                var aid = int.Parse(Request["id"]);
                var query = bc.MelroTec_Articles.Where(a => a.ID == aid);
                // SingleOrDefault yields null when no row has this ID, and the form is left blank.
                var art = query.SingleOrDefault();

                if (art == null)
                    return;

                TextBox_Title.Text = art.Title;
                TextBox_Keywords.Text = art.Keywords;
                TextBox_Description.Text = art.Description;
                TextBox_Source.Text = art.Source;
                TextBox_Content.Text = art.Content;
                // FindByValue compares art.Path with each item's value and returns null when none
                // match, so the list keeps its default selection.
                var li = DropDownList_Cat.Items.FindByValue(art.Path);
                if (li != null)
                    li.Selected = true;
            }
        }
        protected void Button_Save_Click(object sender, EventArgs e)
        {
            using (var bc = new EvreTraDataClassesDataContext())
            {
                // When id names no article, art stays null: SubmitChanges has nothing to write and
                // the code below redirects without regenerating any pages.
                MelroTec_Article art;

                if (String.IsNullOrEmpty(Request["id"]))
                {
                    art = new MelroTec_Article();
                    art.Title = TextBox_Title.Text.Trim();
                    art.Keywords = TextBox_Keywords.Text.Trim();
                    art.Description = TextBox_Description.Text.Trim();
                    art.Source = TextBox_Source.Text.Trim();
                    art.Content = TextBox_Content.Text;
                    art.Path = DropDownList_Cat.SelectedValue;
                    // Date is set only on insert, so an update keeps the article's first date.
                    art.Date = DateTime.Now;
                    bc.MelroTec_Articles.InsertOnSubmit(art);
                }
                else
                {
                    art = bc.MelroTec_Articles.Where(a => a.ID == int.Parse(Request["id"])).SingleOrDefault();
                    if (art != null)
                    {
                        art.Title = TextBox_Title.Text.Trim();
                        art.Keywords = TextBox_Keywords.Text.Trim();
                        art.Description = TextBox_Description.Text.Trim();
                        art.Source = TextBox_Source.Text.Trim();
                        art.Content = TextBox_Content.Text;
                        art.Path = DropDownList_Cat.SelectedValue;
                    }
                }

                bc.SubmitChanges();

                if (art == null)
                {
                    Response.Redirect("~/admin/PlugInForm.aspx?g=MelroTec&p=ArticleList");
                    return;
                }

                TemplateHelper.BuildingArticleByArt(art.ID);

                //首页
                TemplateHelper.BuildingDefaultPage();

                //RSS
                TemplateHelper.BuildingRss();

                // Only a category whose Path equals the article's Path has its list page and feed
                // rebuilt; this call passes false as the second argument, whereas Cat.ascx passes
                // true.
                var cat = bc.MelroTec_Categories.Where(c => c.Path == art.Path).SingleOrDefault();
                if (cat != null)
                {
                    TemplateHelper.BuildingCatListPage(cat.ID, false);
                    TemplateHelper.BuildingRss(cat.Path);
                }

                Response.Redirect("~/admin/PlugInForm.aspx?g=MelroTec&p=ArticleList");
            }
        }
    }
}
