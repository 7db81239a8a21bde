/*
 * Records one row in Belnovo_Stats for each request it handles, in its own data context. The row
 * holds the caller's IP address, the user agent, the referring page, a referer value from the
 * request parameters and the server's local time.
 */
namespace evreTra.Web 
{
    using System;
    using System.Data.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Services;

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class stats : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            using (EvreTraDataClassesDataContext db = new EvreTraDataClassesDataContext())
            {
                Belnovo_Stat ds = new Belnovo_Stat();
                ds.IP = HttpContext.Current.Request.UserHostAddress;
                ds.UserAgent = HttpContext.Current.Request.UserAgent;
                // Without a Referer header UrlReferrer is null, so Page is stored as null.
                ds.Page = HttpContext.Current.Request.UrlReferrer?.ToString();
                ds.Referer = HttpContext.Current.Request["referer"];
                ds.LogTime = DateTime.Now;
                db.Belnovo_Stats.InsertOnSubmit(ds);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance for other requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
