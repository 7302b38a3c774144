// Stand-in for the browser engine of this project: a small tolerant HTML tag parser and writer for
// the element tree (void tags, unclosed option/li/p/td, raw script/style text, entities).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Mono.WebKit
{
    static class HtmlParser
    {
        static readonly HashSet<string> Void = new HashSet<string> { "AREA", "BASE", "BR", "COL", "EMBED", "HR", "IMG", "INPUT", "LINK", "META", "PARAM", "SOURCE", "TRACK", "WBR" };
        static readonly HashSet<string> Raw = new HashSet<string> { "SCRIPT", "STYLE", "TEXTAREA", "TITLE" };
        static readonly HashSet<string> Implied = new HashSet<string> { "OPTION", "LI", "P", "TR", "TD", "TH", "DT", "DD" };
        static readonly Regex Tag = new Regex(@"<!--.*?-->|<![^>]*>|<\?[^>]*>|</?([A-Za-z][\w:-]*)((?:\s+[^\s=/>]+(?:\s*=\s*(?:""[^""]*""|'[^']*'|[^\s>]+))?)*)\s*/?>", RegexOptions.Singleline);
        static readonly Regex Attr = new Regex(@"([^\s=/>]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?");

        public static void Parse(string html, Node root)
        {
            var open = new List<Node> { root };
            int pos = 0;
            while (pos < html.Length)
            {
                var m = Tag.Match(html, pos);
                int end = m.Success ? m.Index : html.Length;
                if (end > pos) open.Last().AppendChild(new TextNode(root.doc, WebUtility.HtmlDecode(html.Substring(pos, end - pos))));
                if (!m.Success) break;
                pos = m.Index + m.Length;
                if (!m.Groups[1].Success) continue;
                string name = m.Groups[1].Value.ToUpperInvariant();
                if (m.Value[1] == '/')
                {
                    int i = open.FindLastIndex(n => n is Element e && e.tag == name);
                    if (i > 0) open.RemoveRange(i, open.Count - i);
                    continue;
                }
                // An open OPTION, LI, P or cell is closed only by another tag of the same name.
                // Browsers also close an open P when a block tag such as DIV starts.
                if (Implied.Contains(name) && open.Last() is Element top && top.tag == name) open.RemoveAt(open.Count - 1);
                var el = new Element(root.doc, name);
                foreach (Match a in Attr.Matches(m.Groups[2].Value))
                    el.SetAttribute(a.Groups[1].Value, WebUtility.HtmlDecode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value));
                open.Last().AppendChild(el);
                if (Raw.Contains(name))
                {
                    int close = html.IndexOf("</" + name, pos, StringComparison.OrdinalIgnoreCase);
                    if (close < 0) close = html.Length;
                    string text = html.Substring(pos, close - pos);
                    if (text.Length > 0) el.AppendChild(new TextNode(root.doc, name == "SCRIPT" || name == "STYLE" ? text : WebUtility.HtmlDecode(text)));
                    pos = close;
                }
                else if (!Void.Contains(name) && !m.Value.EndsWith("/>")) open.Add(el);
            }
        }

        public static void Write(Node n, StringBuilder sb)
        {
            if (!(n is Element e))
            {
                bool raw = n.parent is Element p && (p.tag == "SCRIPT" || p.tag == "STYLE");
                sb.Append(raw ? n.Value : Esc(n.Value));
                return;
            }
            sb.Append('<').Append(e.LocalName);
            foreach (var a in e.attrs) sb.Append(' ').Append(a.Key).Append("=\"").Append(Esc(a.Value).Replace("\"", "&quot;")).Append('"');
            sb.Append('>');
            if (Void.Contains(e.tag)) return;
            foreach (var k in e.kids) Write(k, sb);
            sb.Append("</").Append(e.LocalName).Append('>');
        }

        static string Esc(string s) => (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
    }
}
