/*
 * Reads a query value from the request, finds articles whose title contains it, newest first, and
 * binds them to the page's repeater.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using evreTra.Web;

namespace evreTra.MelroTec
{
    public class SearchForm : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Repeater Repeater_List;

        protected void Page_Load(object sender, EventArgs e)
        {
            var q = Request["q"];
            if (string.IsNullOrEmpty(q))
            {
                // A missing or empty query leaves the repeater without data.
                return;
            }
            using (var dataContext = new EvreTraDataClassesDataContext())
            {
                var lst = dataContext.MelroTec_Articles
                    .Where(a => a.Title.Contains(q))
                    .OrderByDescending(a => a.Date);
                // ToList runs the query now, while the data context is still open.
                this.Repeater_List.DataSource = lst.ToList();
                this.Repeater_List.DataBind();
            }
        }
    }
}
