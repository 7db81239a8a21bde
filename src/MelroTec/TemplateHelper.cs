/*
 * Renders static pages, RSS feeds and a sitemap for a simple article site. It reads categories and
 * articles through EvreTraDataClassesDataContext, fills Ader templates loaded from
 * RootPath\template, and writes the output files under RootPath. Each public method opens and
 * disposes its own data context, so the methods can run in any order. BuildingArticleByCat calls
 * BuildingArticleByArt for each of its articles and then BuildingRss for that category's folder.
 * Paths, page extension, site name and site URL come from appSettings and are joined by plain
 * concatenation, so RootPath must end with a directory separator.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using Ader.TemplateEngine;
using evreTra.Web;
namespace evreTra.MelroTec
{
    public static class TemplateHelper
    {

        /// <summary>
        /// 构建默认首页
        /// </summary>
        public static void BuildingDefaultPage()
        {
            using (EvreTraDataClassesDataContext cms = new EvreTraDataClassesDataContext())
            {
                var clist = cms.MelroTec_Categories.ToList();
                // If the configured home template is missing, the method returns without writing,
                // and any existing home page stays as it is.
                string filepath = ConfigurationManager.AppSettings["RootPath"] + "template\\" +
                                  ConfigurationManager.AppSettings["DefaultPageTemplate"];
                if (!File.Exists(filepath))
                    return;	
                string temp = File.ReadAllText(filepath);
                TemplateManager mant = TemplateManager.FromString(temp);
                mant.SetValue("CatList", clist);
                // Article receives whatever ListHelper.Top(10) returns; CatList is the full
                // category list, loaded eagerly so the template can enumerate it freely.
                mant.SetValue("Article", new ListHelper().Top(10));
                mant.SetValue("ListHelper", new ListHelper());
                string page = ConfigurationManager.AppSettings["RootPath"] + "default" + ConfigurationManager.AppSettings["PageExt"];
                // The page is written as RootPath + "default" + PageExt, overwriting any earlier
                // version; Encoding.UTF8 makes WriteAllText emit a byte order mark.
                File.WriteAllText(page, mant.Process(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// 构建栏目列表 按栏目ID
        /// </summary>
        public static void BuildingCatListPage(int catid, bool all)
        {
            // Explicit try/finally instead of using; the context is disposed on every exit path,
            // including the early returns below.
            var cms = new EvreTraDataClassesDataContext();
            try
            {
                var clist = cms.MelroTec_Categories.ToList();
                // SingleOrDefault yields null for an unknown ID and throws if two categories share
                // the ID.
                var cat =
                    cms.MelroTec_Categories.SingleOrDefault(c => c.ID == catid);
                if (cat == null)
                    return;
                string filepath = ConfigurationManager.AppSettings["RootPath"] + "template\\" +
                                  cat.ListTemplate; //得到这个栏目指定的模板
                if (!File.Exists(filepath))
                    return;
                string temp = File.ReadAllText(filepath);
                #region 首页和列表页都生成，并生成简单的上下页


                // Page count is the ceiling of count/pagesize: 25 articles give 25/10 = 2 plus 1
                // for the remainder, so 3 pages; 0 articles give 0 pages.
                int count =
                    cms.MelroTec_Articles.Where(a => a.Path == cat.Path)
                       .Count();
                int pagesize = 10;
                int pagecount = count/pagesize;
                if (count%pagesize > 0)
                    pagecount++;

                //大于两页且要生成全部页面
                if (pagecount > 2 && all)
                {
                    // Full rebuild orders oldest first (Date, then ID as tie-breaker), so page 1
                    // holds the oldest articles and the last page the newest.
                    var carticle =
                        cms.MelroTec_Articles.Where(a => a.Path == cat.Path).OrderBy(a => a.Date).ThenBy
                            (a => a.ID).ToList();
                    for (int k = 1; k <= pagecount; k++)
                    {
                        // Offset of page k: for k = 3, st = 20, so Skip(20).Take(10) takes
                        // articles 21 to 30, or fewer on a short last page.
                        int st = (k - 1)*pagesize;
                        var temparticle =
                            carticle.Skip(st).Take(pagesize).ToList();
                        // A fresh TemplateManager is built from the cached template text for every
                        // page, because each page sets different values.
                        TemplateManager mant = TemplateManager.FromString(temp);
                        mant.SetValue("Article", temparticle);
                        mant.SetValue("CatList", clist);
                        mant.SetValue("Cat", cat);
                        mant.SetValue("ListHelper", new ListHelper());

                        // Link targets are bare file names relative to the category folder; "0" is
                        // the value the template gets when a link has no target.
                        string home = "default" + ConfigurationManager.AppSettings["PageExt"];
                        string end = "default-1" + ConfigurationManager.AppSettings["PageExt"];
                        string next = "default-" + (k + 1) + ConfigurationManager.AppSettings["PageExt"];
                        string pre = "default-" + (k - 1) + ConfigurationManager.AppSettings["PageExt"];
                        string nor = "default-" + (k) + ConfigurationManager.AppSettings["PageExt"];
                        if (k <= 1)
                            end = pre = "0"; //第一页，上页暂时设置不存在
                        if (k >= pagecount)
                            home = next = "0";  //最后一页，上页暂时设置不存在
                        // The last page is stored as default rather than default-{pagecount}, so
                        // the page before it must point there; with 3 pages, page 2 links to
                        // default.
                        if (k == pagecount - 1)
                            next = "default" + ConfigurationManager.AppSettings["PageExt"]; //上页     
                        mant.SetValue("Home", home);
                        mant.SetValue("End", end);
                        // The template's Next value gets the lower-numbered page name and Previous
                        // the higher one.
                        mant.SetValue("Next", pre);
                        mant.SetValue("Previous", next);
                        // Renaming the last page to default makes the category's entry file the
                        // page with the newest articles.
                        if (k == pagecount)
                            nor = "default" + ConfigurationManager.AppSettings["PageExt"];
                        // Output goes to RootPath\Path\name; WriteAllText throws
                        // DirectoryNotFoundException if the category folder does not exist.
                        string page = ConfigurationManager.AppSettings["RootPath"] + cat.Path + "\\" + nor;
                        File.WriteAllText(page, mant.Process(), Encoding.UTF8);
                    }
                }

                #endregion
                //取最新20条数据 //先倒序
                var allarticle =
                    cms.MelroTec_Articles.Where(a => a.Path == cat.Path).OrderByDescending(a => a.Date)
                       .ThenByDescending
                        (a => a.ID).Take(20).ToList();
                // This pass always runs. It takes at most the 20 newest articles, newest first, so
                // newcount is at most 2; the cap below keeps it at two pages.
                count = allarticle.Count;
                int newcount = count/pagesize;
                if (count%pagesize > 0)
                    newcount++;
                if (newcount > 2)
                    newcount = 2;
                for (int i = 1; i <= newcount; i++)
                {
                    // i counts back from the end: i = 1 writes page pagecount (file default) and i
                    // = 2 writes pagecount - 1. With 50 articles and all = false, pagecount = 5,
                    // so default gets the newest 10 and default-4 the next 10. After a full
                    // rebuild, these writes replace the last two pages with newest-first content.
                    int k = pagecount + 1 - i;
                    int st = (i - 1)*pagesize;
                    var temparticle =
                        allarticle.Skip(st).Take(pagesize).ToList();
                    TemplateManager mant = TemplateManager.FromString(temp);
                    mant.SetValue("Article", temparticle);
                    mant.SetValue("CatList", clist);
                    mant.SetValue("Cat", cat);
                    mant.SetValue("ListHelper", new ListHelper());
                    string home = "default" + ConfigurationManager.AppSettings["PageExt"];
                    string end = "default-1" + ConfigurationManager.AppSettings["PageExt"];
                    string next = "default-" + (k + 1) + ConfigurationManager.AppSettings["PageExt"];
                    string pre = "default-" + (k - 1) + ConfigurationManager.AppSettings["PageExt"];
                    string nor = "default-" + (k) + ConfigurationManager.AppSettings["PageExt"];
                    // With a single page (for example 5 articles), k = 1 satisfies both
                    // conditions, so Home, End, Next and Previous all become "0" and the page is
                    // written as default.
                    if (k <= 1)
                        end = pre = "0"; //第一页，上页暂时设置不存在
                    if (k >= pagecount)
                        home = next = "0"; //最后一页，上页暂时设置不存在
                    if (k == pagecount - 1)
                        next = "default" + ConfigurationManager.AppSettings["PageExt"]; //上页     
                    mant.SetValue("Home", home);
                    mant.SetValue("End", end);
                    mant.SetValue("Next", pre);
                    mant.SetValue("Previous", next);
                    if (k == pagecount)
                        nor = "default" + ConfigurationManager.AppSettings["PageExt"];
                    string page = ConfigurationManager.AppSettings["RootPath"] + cat.Path + "\\" + nor;
                    File.WriteAllText(page, mant.Process(), Encoding.UTF8);
                }
            }
            finally
            {
                // Disposes the context opened at the start of the method.
                if (cms != null)
                    cms.Dispose();
            }
        }

        /// <summary>
        /// 构建文章列表 by catid
        /// </summary>
        public static void BuildingArticleByCat(int catid)
        {
            using (var cms = new EvreTraDataClassesDataContext())
            {
                var cat =
                   cms.MelroTec_Categories.SingleOrDefault(c => c.ID == catid);
                if (cat == null)
                    return;
                // Only IDs are selected; ToList runs the query before the loop, and each
                // BuildingArticleByArt call opens its own context while this one stays open.
                var alist =
                    cms.MelroTec_Articles.Where(a => a.Path == cat.Path).Select(a => a.ID);
                foreach (var art in alist.ToList())
                {
                    BuildingArticleByArt(art);
                }
                // Only the category's rss.xml is refreshed here; the site-wide feed and the
                // sitemap are rebuilt only by their own methods.
                BuildingRss(cat.Path); //重建RSS
            }
        }

        /// <summary>
        /// 构建文章
        /// </summary>
        public static void BuildingArticleByArt(int artid)
        {
            using (var cms = new EvreTraDataClassesDataContext())
            {
                var art =
                   cms.MelroTec_Articles.SingleOrDefault(a => a.ID == artid);
                if (art == null)
                    return;
                var clist = cms.MelroTec_Categories.ToList();
                // The category is matched by Path, not by ID; no match returns silently, and more
                // than one category with the same Path makes SingleOrDefault throw.
                var cat =  //获得栏目
                    cms.MelroTec_Categories.SingleOrDefault(c => c.Path == art.Path);
                if (cat == null)
                    return;
                // The file name ID + PageExt inside the category folder matches the URLs built for
                // the RSS feeds and the sitemap.
                string filepath = ConfigurationManager.AppSettings["RootPath"] + art.Path + "\\" + art.ID +
                                  ConfigurationManager.AppSettings[
                                      "PageExt"]; //生成文件的路径
                string tempfilepath = ConfigurationManager.AppSettings["RootPath"] + "template\\" +
                                      cat.PageTemplate; //得到这个栏目或者文章指定的模板
                // A missing page template skips the write, leaving any existing article page
                // unchanged.
                if (!File.Exists(tempfilepath))
                    return;
                string temp = File.ReadAllText(tempfilepath);
                TemplateManager mant = TemplateManager.FromString(temp);
                mant.SetValue("Article", art);
                mant.SetValue("CatList", clist);
                mant.SetValue("Cat", cat);
                mant.SetValue("ListHelper", new ListHelper());
                File.WriteAllText(filepath, mant.Process(), Encoding.UTF8);
            }
        }


        /// <summary>
        /// 构建RSS
        /// </summary>
        public static void BuildingRss(string path)
        {
            using (var cms = new EvreTraDataClassesDataContext())
            {
                // The query is deferred; the Take(20) applied later is part of the database query,
                // so only the 20 newest rows are fetched.
                var alllist =
                    cms.MelroTec_Articles.Where(a => a.Path == path)
                        .OrderByDescending(a => a.Date);
                // Format slots: {0} is the channel pubDate and {1} the concatenated items.
                // SiteName and SiteUrl are concatenated in before string.Format runs, so braces in
                // them would be read as format items.
                string rsp =
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<!-- generator=\"Belnovo Search System\" -->\r\n<rss version=\"2.0\" xmlns:content=\"http://purl.org/rss/1.0/modules/content/\" xmlns:wfw=\"http://wellformedweb.org/CommentAPI/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">\r\n<channel>\r\n<title>" +
                    ConfigurationManager.AppSettings["SiteName"] + "</title>\r\n<link>" +
                    ConfigurationManager.AppSettings["SiteUrl"] + "</link>\r\n<description>" +
                    ConfigurationManager.AppSettings["SiteName"] +
                    "</description>\r\n<pubDate>{0}</pubDate>\r\n<generator>EvreTra简单文章插件</generator>\r\n<language>en</language>\r\n{1}\r\n</channel>\r\n</rss>";
                // Item slots: {0} title, {1} article URL (used for link, comments and guid), {2}
                // RFC 1123 date, {3} category path, {4} description.
                string irsp =
                    "<item>\r\n<title><![CDATA[{0}]]></title>\r\n<link>{1}</link>\r\n<comments>{1}</comments>\r\n<pubDate>{2}</pubDate>\r\n<dc:creator>" +
                    ConfigurationManager.AppSettings["SiteName"] +
                    "</dc:creator>\r\n<category><![CDATA[{3}]]></category>\r\n<guid isPermaLink=\"true\">{1}</guid>\r\n<description><![CDATA[{4}]]></description>\r\n</item>\r\n";
                string item = "";
                var list = alllist.Take(20).ToList(); //取得最新20条
                foreach (var a in list)
                {

                    // Built as SiteUrl + Path + "/" + ID + PageExt with no separator after
                    // SiteUrl; SiteUrl "s/", path "news", ID 7 and PageExt ".html" give
                    // "s/news/7.html".
                    string url = string.Format("{0}{1}/{2}" + ConfigurationManager.AppSettings["PageExt"],
                                               ConfigurationManager.AppSettings["SiteUrl"],
                                               a.Path,
                                               a.ID); //生成呢URL
                    // ToUniversalTime followed by the "r" format gives the GMT date form that RSS
                    // pubDate expects; a DateTime with unspecified kind is treated as local time.
                    item = item + string.Format(irsp, a.Title,url,a.Date.ToUniversalTime().ToString("r"),a.Path,a.Description);
                }
                string rssfile = ConfigurationManager.AppSettings["RootPath"] + path + "\\" + "rss.xml";
                // WriteAllText without an encoding writes UTF-8 without a byte order mark; with no
                // articles, the feed still has a channel but no items.
                File.WriteAllText(rssfile, string.Format(rsp, DateTime.Now.ToUniversalTime().ToString("r"), item));
            }
        }

        /// <summary>
        /// 构建RSS
        /// </summary>
        public static void BuildingRss()
        {
            using (var cms = new EvreTraDataClassesDataContext())
            {
                // Same feed layout as the per-category version, but drawn from articles of every
                // category.
                var alllist =
                    cms.MelroTec_Articles.OrderByDescending(a => a.Date);
                string rsp =
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<!-- generator=\"Belnovo Search System\" -->\r\n<rss version=\"2.0\" xmlns:content=\"http://purl.org/rss/1.0/modules/content/\" xmlns:wfw=\"http://wellformedweb.org/CommentAPI/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">\r\n<channel>\r\n<title>" +
                    ConfigurationManager.AppSettings["SiteName"] + "</title>\r\n<link>" +
                    ConfigurationManager.AppSettings["SiteUrl"] + "</link>\r\n<description>" +
                    ConfigurationManager.AppSettings["SiteName"] +
                    "</description>\r\n<pubDate>{0}</pubDate>\r\n<generator>EvreTra简单文章插件</generator>\r\n<language>en</language>\r\n{1}\r\n</channel>\r\n</rss>";
                string irsp =
                    "<item>\r\n<title><![CDATA[{0}]]></title>\r\n<link>{1}</link>\r\n<comments>{1}</comments>\r\n<pubDate>{2}</pubDate>\r\n<dc:creator>" +
                    ConfigurationManager.AppSettings["SiteName"] +
                    "</dc:creator>\r\n<category><![CDATA[{3}]]></category>\r\n<guid isPermaLink=\"true\">{1}</guid>\r\n<description><![CDATA[{4}]]></description>\r\n</item>\r\n";
                string item = "";
                var list = alllist.Take(20).ToList(); //取得最新20条
                foreach (var a in list)
                {

                    string url = string.Format("{0}{1}/{2}" + ConfigurationManager.AppSettings["PageExt"],
                                               ConfigurationManager.AppSettings["SiteUrl"],
                                               a.Path,
                                               a.ID); //生成呢URL
                    item = item + string.Format(irsp, a.Title, url, a.Date.ToUniversalTime().ToString("r"), a.Path, a.Description);
                }
                // The site-wide feed goes to RootPath\rss.xml, next to the home page.
                string rssfile = ConfigurationManager.AppSettings["RootPath"]  + "rss.xml";
                File.WriteAllText(rssfile, string.Format(rsp, DateTime.Now.ToUniversalTime().ToString("r"), item));
            }
        }

        /// <summary>
        /// 构建地图
        /// </summary>
        public static void BuildingSitemap(string path)
        {
            using (var cms = new EvreTraDataClassesDataContext())
            {
                // Unlike the feeds, the sitemap lists every article in the folder, with no limit.
                var alllist =
                    cms.MelroTec_Articles.Where(a => a.Path == path)
                        .OrderByDescending(a => a.Date);
                var list = alllist.ToList();
                // {0} receives all url entries joined together.
                string rsp =
"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n"+
"<urlset xmlns=\"http://www.google.com/schemas/sitemap/0.84\">\r\n"+
"{0} \r\n"+
"</urlset>";
                string irsp =
"<url>\r\n"+
"<loc>{0}</loc>\r\n"+
"<lastmod>{1}</lastmod>\r\n"+
"<changefreq>daily</changefreq>\r\n"+
"<priority>1</priority>\r\n"+
"</url> ";
                string item = "";
                foreach (var a in list)
                {

                    string url = string.Format("{0}{1}/{2}" + ConfigurationManager.AppSettings["PageExt"],
                                               ConfigurationManager.AppSettings["SiteUrl"],
                                               a.Path,
                                               a.ID); //生成呢URL
                    // lastmod uses only the date part of the stored time, with no conversion to
                    // UTC.
                    item = item + string.Format(irsp, url,a.Date.ToString("yyyy-MM-dd"));
                }
                // The sitemap is written per category as RootPath\Path\sitemap.xml and overwrites
                // the previous one.
                string rssfile = ConfigurationManager.AppSettings["RootPath"] + path + "\\" + "sitemap.xml";
                File.WriteAllText(rssfile, string.Format(rsp, item));
            }
        }
    }
}
