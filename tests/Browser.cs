/*
 * A minimal HTTP client for the tests that chains calls on one instance. Every call works on the
 * page the previous call left behind: Send stores the final URL, status and body, and Post,
 * PostFile and Click build a postback from that stored page, so a Get must come first. One
 * CookieContainer is reused by every request, so a login made through Login persists across later
 * calls. Login and Register fill the site's own forms by field name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace evreTra.Tests
{
    /// <summary>A client that keeps cookies and posts Web Forms back with their hidden fields.</summary>
    public sealed class Browser
    {
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly string baseUrl;
        /// <summary>
        /// Url is the response URI after any redirects, and it is where the next postback is sent.
        /// </summary>
        public string Url, Html;
        public HttpStatusCode Status;

        public Browser(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public Browser Get(string path)
        {
            return Send(baseUrl + path, null, null);
        }

        private Dictionary<string, string> Form(string[] fields)
        {
            // This regex only matches hidden inputs whose attributes come in the order type, name,
            // id, value. Text boxes and other visible fields are not carried over, so callers must
            // pass every visible value they need.
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => WebUtility.HtmlDecode(m.Groups[1].Value), m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Fields come as name, value pairs, and a given pair overwrites a hidden field of the
            // same name. An odd count makes fields[i + 1] run past the end of the array.
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            return form;
        }

        /// <summary>Posts the current page back with its hidden fields and the given name, value pairs.</summary>
        public Browser Post(params string[] fields)
        {
            var form = Form(fields);
            var body = string.Join("&", form.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)));
            return Send(Url, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body));
        }

        /// <summary>Posts the current page back as multipart/form-data, with one file.</summary>
        public Browser PostFile(string fileField, string fileName, string content, params string[] fields)
        {
            var body = new StringBuilder();
            foreach (var f in Form(fields))
                body.Append("--b\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            body.Append("--b\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\n");
            body.Append("Content-Type: text/plain\r\n\r\n" + content + "\r\n--b--\r\n");
            return Send(Url, "multipart/form-data; boundary=b", Encoding.UTF8.GetBytes(body.ToString()));
        }

        /// <summary>Follows the first __doPostBack link whose target contains the given text.</summary>
        public Browser Click(string target, string argument = null, params string[] fields)
        {
            // The HTML is decoded first so that &#39; becomes an apostrophe the regex can match.
            // If no link fits, First throws InvalidOperationException.
            var m = Regex.Matches(WebUtility.HtmlDecode(Html), @"__doPostBack\('([^']*)','([^']*)'\)").Cast<Match>()
                .First(l => l.Groups[1].Value.Contains(target) && (argument == null || l.Groups[2].Value == argument));
            // The event target and argument are set first, and the extra fields are appended after
            // them.
            return Post(new[] { "__EVENTTARGET", m.Groups[1].Value, "__EVENTARGUMENT", m.Groups[2].Value }.Concat(fields).ToArray());
        }

        public Browser Login(string name, string password, string path = "/LoginForm.aspx")
        {
            // ibLogin.x and ibLogin.y are what a browser posts when an image button is clicked, so
            // the page raises that button's click.
            return Get(path).Post("tbName", name, "tbPass", password, "ibLogin.x", "1", "ibLogin.y", "1");
        }

        public Browser Register(string name, string confirm = Site.Password)
        {
            // Confirm defaults to the same password. Passing a different value produces a
            // mismatched second entry.
            return Get("/RegisterForm.aspx").Post("TextBox_Name", name, "TextBox_Email", name + "@example.com", "TextBox_Pass", Site.Password,
                "TextBox_Pass2", confirm, "TextBox_Question", "q", "TextBox_Answer", "a", "Button_Register", "x");
        }

        public Browser Send(string url, string contentType, byte[] body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = Cookies;
            // Without a body the request stays a GET.
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Url = response.ResponseUri.ToString();
                Status = response.StatusCode;
                Html = reader.ReadToEnd();
            }
            return this;
        }
    }
}
