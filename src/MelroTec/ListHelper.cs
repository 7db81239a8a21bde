/*
 * Read-only article queries for lists: newest overall, newest in one category path, and a random
 * selection. Each method opens its own data context and calls ToList before disposing it, so the
 * returned lists outlive the connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;

namespace evreTra.MelroTec
{
    public class ListHelper
    {
        public List<Web.MelroTec_Article> Top(int count)
        {
            using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
            {
                var q = db.MelroTec_Articles.OrderByDescending(a => a.Date);
                return q.Take(count).ToList();
            }
        }

        public List<Web.MelroTec_Article> Cat(string Name, int count)
        {
            using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
            {
                // Name is matched against the article's Path, not against a category name.
                var q = db.MelroTec_Articles.Where(a => a.Path == Name).OrderByDescending(a => a.Date);
                return q.Take(count).ToList();
            }
        }

        public List<Web.MelroTec_Article> Relations(int count)
        {
            using (Web.EvreTraDataClassesDataContext db = new Web.EvreTraDataClassesDataContext())
            {
                // Rows are shuffled by ordering on db.NEWID() before the first count are taken.
                var q = from a in db.MelroTec_Articles
                        orderby db.NEWID()
                        select a;
                return q.Take(count).ToList();
            }
        }

    }
}
