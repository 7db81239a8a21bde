// Stand-in for Ader.TemplateEngine, which no registry serves: written from its one caller,
// TemplateHelper (FromString, SetValue, Process). Syntax, and no more:
//   #Name#, #Name.Member.Method(3, "news")#  values, properties, fields, methods; ## is a '#'
//   <ad:foreach collection="#expr#" var="item"> ... </ad:foreach>
//   <ad:if test="#expr#"> ... <ad:else> ... </ad:if>  with expr == 'x', expr != 'x', or a value
//   that is true when not null, not false and not empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Ader.TemplateEngine
{
    public class TemplateManager
    {
        private const string ForeachEnd = "</ad:foreach>", Else = "<ad:else>", IfEnd = "</ad:if>";
        private readonly string template;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private TemplateManager(string template)
        {
            this.template = template;
        }

        public static TemplateManager FromString(string template)
        {
            return new TemplateManager(template);
        }

        public void SetValue(string name, object value)
        {
            values[name] = value;
        }

        public string Process()
        {
            var output = new StringBuilder();
            Render(0, output);
            return output.ToString();
        }

        // Renders from pos up to one of the stop tags (or the end), into output; a null output
        // only skips. Returns where it stopped.
        private int Render(int pos, StringBuilder output, params string[] stops)
        {
            while (pos < template.Length)
            {
                if (stops.Any(s => At(pos, s)))
                    return pos;
                if (At(pos, "<ad:foreach"))
                {
                    int body = template.IndexOf('>', pos) + 1;
                    string tag = template.Substring(pos, body - pos);
                    int end = Render(body, null, ForeachEnd);
                    var items = output == null ? null : Eval(Attribute(tag, "collection")) as IEnumerable;
                    if (items != null)
                        foreach (var item in items)
                        {
                            values[Attribute(tag, "var")] = item;
                            Render(body, output, ForeachEnd);
                        }
                    pos = end + ForeachEnd.Length;
                }
                else if (At(pos, "<ad:if"))
                {
                    int body = template.IndexOf('>', pos) + 1;
                    bool test = output != null && Test(Attribute(template.Substring(pos, body - pos), "test"));
                    pos = Render(body, test ? output : null, Else, IfEnd);
                    if (At(pos, Else))
                        pos = Render(pos + Else.Length, test ? null : output, IfEnd);
                    pos += IfEnd.Length;
                }
                else if (template[pos] == '#' && template.IndexOf('#', pos + 1) > 0)
                {
                    int end = template.IndexOf('#', pos + 1);
                    if (output != null)
                        output.Append(end == pos + 1 ? "#" : Text(Eval(template.Substring(pos + 1, end - pos - 1))));
                    pos = end + 1;
                }
                else
                {
                    if (output != null)
                        output.Append(template[pos]);
                    pos++;
                }
            }
            return pos;
        }

        private bool At(int pos, string text)
        {
            return string.CompareOrdinal(template, pos, text, 0, text.Length) == 0;
        }

        private static string Attribute(string tag, string name)
        {
            return Regex.Match(tag, name + "\\s*=\\s*\"([^\"]*)\"").Groups[1].Value.Trim('#');
        }

        private static string Text(object value)
        {
            return value == null ? "" : value.ToString();
        }

        private bool Test(string expression)
        {
            var compare = Regex.Match(expression, @"^(.*?)\s*(==|!=)\s*'([^']*)'\s*$");
            if (compare.Success)
                return (Text(Eval(compare.Groups[1].Value)) == compare.Groups[3].Value) == (compare.Groups[2].Value == "==");
            var value = Eval(expression);
            return value != null && !false.Equals(value) && Text(value) != ""
                   && !(value is ICollection && ((ICollection)value).Count == 0);
        }

        // Name, then .Member or .Method(args) steps; args are integers or quoted strings.
        private object Eval(string expression)
        {
            object value = null;
            bool first = true;
            foreach (Match step in Regex.Matches(expression, @"(\w+)(?:\(([^)]*)\))?"))
            {
                string name = step.Groups[1].Value;
                if (first)
                {
                    values.TryGetValue(name, out value);
                    first = false;
                    continue;
                }
                if (value == null)
                    return null;
                var type = value.GetType();
                if (step.Groups[2].Success)
                {
                    var args = Regex.Matches(step.Groups[2].Value, "\"([^\"]*)\"|'([^']*)'|(-?\\d+)").Cast<Match>()
                        .Select(a => a.Groups[3].Success ? (object)int.Parse(a.Groups[3].Value)
                                     : a.Groups[1].Success ? a.Groups[1].Value : a.Groups[2].Value).ToArray();
                    value = type.GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length)
                        .Invoke(value, args);
                }
                else
                {
                    var property = type.GetProperty(name);
                    value = property != null ? property.GetValue(value, null) : type.GetField(name).GetValue(value);
                }
            }
            return value;
        }
    }
}
