using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Parse.Classes
{

    /// <summary>
    /// Imported, so every body here is a placeholder for the compiler; the real work happens in
    /// script supplied elsewhere.
    /// In the .NET build the bodies do that script's work.
    /// </summary>
    [Imported][IgnoreNamespace]
    public sealed class ParseXml {
        public string tagName;
        public string tagAttr;
        public string tagEndr;
        private static readonly Regex attrs = new Regex(@"\s+([^\s=]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|(\S*)))?");

        /// <summary>
        /// A comment, a start tag (name, attribute text, "/" when self-closed) or an end tag (name).
        /// </summary>
        private static readonly Regex tags = new Regex(@"<!--[\s\S]*?-->|<(\p{L}[\w:.-]*)((?:""[^""]*""|'[^']*'|[^'"">])*?)(/?)>|</(\p{L}[\w:.-]*)\s*>");
        private string text;
        private XmlMap map;
        private ParseXmlOptions options;
        private StringBuilder buffer;
        private int front, tag, open, close, end;
        private Dictionary<string,string> style;

        /// <summary>
        /// Declares a one-argument overload for script callers without emitting a separate method.
        /// </summary>
        [AlternateSignature, PreserveName, PreserveCase]
        public static string Clean (string txt) {
            return tags.Replace(txt, "");
        }

        [PreserveCase, PreserveName]
        public static void Parse(string text, ParseXmlOptions options) {
            ProcessXml.Process(text, new XmlMap { options = options });
        }


        [PreserveCase, PreserveName]
        public static void ParseInner(ParseXml po) {
            int pos = po.open;
            for (ParseXml el; (el = po.Next(pos)) != null; pos = el.end) {
                object entry = null;
                po.options.controller?.TryGetValue(el.tagName, out entry);
                ParseXmlFilterDelegate filter = entry as ParseXmlFilterDelegate ?? po.options.Filter;
                if (filter == null || filter(el, el.GetAttr("class") ?? "")) ParseRecur(el);
                else po.Append(el.GetFront());
            }
            po.Append(po.text.Substring(pos, po.close - pos));
        }


        [PreserveCase, PreserveName]
        public static void ParseRecur(ParseXml po) {
            po.map.Any(po);
            if (po.HasInner()) {
                po.map.level++;
                po.map.Area(po);
                po.map.level--;
            }
            po.Append(po.GetEndTag());
        }


        [PreserveCase, PreserveName]
        public static void BuildInner(ParseXml po) {
            po.Append(po.GetInner());
        }
        

        /// <summary>
        /// These instance methods read and write the element and the walk's buffer, as the script
        /// implementation does.
        /// </summary>
        public string Buffer() {
            return buffer.ToString();
        }

        public void Append(string txt) {
            buffer.Append(txt);
        }

        public string GetFront() {
            return text.Substring(front, tag - front).TrimEnd();
        }

        public string GetWhite() {
            return text.Substring(front, tag - front).Substring(GetFront().Length);
        }

        public string GetTag() {
            return text.Substring(tag, open - tag);
        }

        public bool HasInner() {
            return end > open;
        }

        public string GetInner() {
            return text.Substring(open, close - open);
        }

        public string GetOuter() {
            return text.Substring(tag, end - tag);
        }

        public string GetEndTag() {
            return HasInner() ? "</" + tagName + ">" : "";
        }

        public string GetAttr (string n) {
            Match m = FindAttr(n);
            return m == null ? null : m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value;
        }

        public void SetAttr(string n, object v) {
            Match m = FindAttr(n);
            string a = v == null ? "" : " " + n + "=\"" + v + "\"";
            tagAttr = m == null ? tagAttr + a : tagAttr.Remove(m.Index, m.Length).Insert(m.Index, a);
        }

        public string RemoveClass(string cls) {
            return SetClass(cls, false);
        }

        public string AddClass(string cls) {
            return SetClass(cls, true);
        }

        public Dictionary<string,string> GetStyleMap() {
            if (style != null) return style;
            style = new Dictionary<string,string>();
            foreach (string d in (GetAttr("style") ?? "").Split(';')) {
                int c = d.IndexOf(':');
                if (c > 0) style[d.Substring(0, c).Trim().ToLowerInvariant()] = d.Substring(c + 1).Trim();
            }
            return style;
        }

        public string BuildTag() {
            return "<" + tagName + tagAttr + (options.lonely && !HasInner() ? "/>" : tagEndr);
        }

        public string BuildStyle() {
            return string.Join(";", GetStyleMap().Select(p => p.Key + ":" + p.Value));
        }

        /// <summary>
        /// Allows running a custom transform on the parsed markup.
        /// </summary>
        /// <param name="txt">The markup text to transform</param>
        /// <param name="map"><see cref="HtmlTransform"/></param>
        /// <returns>Transformed markup</returns>
        [PreserveCase, PreserveName]
        public static string Transform(string txt, HtmlTransform map) {
            return ProcessXml.Process(txt, map).output;
        }

        /// <summary>
        /// Walks the text with the map and returns the text built.
        /// </summary>
        internal static string Walk(string text, XmlMap map) {
            ParseXml root = new ParseXml { text = text, map = map, options = map.options ?? new ParseXmlOptions(),
                buffer = new StringBuilder(), close = text.Length, end = text.Length };
            ParseInner(root);
            return root.Buffer();
        }

        /// <summary>
        /// The next element of this one's inner text from pos, with its end tag, or null.
        /// </summary>
        private ParseXml Next(int pos) {
            Match m = tags.Match(text, pos, close - pos);
            while (m.Success && !m.Groups[1].Success) m = m.NextMatch();
            if (!m.Success) return null;
            int after = m.Index + m.Length;
            ParseXml el = new ParseXml { text = text, map = map, options = options, buffer = buffer,
                front = pos, tag = m.Index, open = after, close = after, end = after,
                tagName = options.usecase ? m.Groups[1].Value : m.Groups[1].Value.ToLowerInvariant(),
                tagAttr = m.Groups[2].Value, tagEndr = m.Groups[3].Value + ">" };
            if (m.Groups[3].Length > 0) return el;
            int depth = 0;
            StringComparison cmp = options.usecase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (Match t = tags.Match(text, after, close - after); t.Success; t = t.NextMatch()) {
                if (!string.Equals(t.Groups[1].Value + t.Groups[4].Value, el.tagName, cmp)) continue;
                if (t.Groups[1].Success) depth += t.Groups[3].Length == 0 ? 1 : 0;
                else if (depth-- == 0) {
                    el.close = t.Index;
                    el.end = t.Index + t.Length;
                    break;
                }
            }
            return el;
        }

        /// <summary>
        /// The attribute named n, matched ignoring case, in tagAttr, or null.
        /// </summary>
        private Match FindAttr(string n) {
            return attrs.Matches(tagAttr).FirstOrDefault(m => string.Equals(m.Groups[1].Value, n, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds or removes the class name, removes the class attribute with its last name, and
        /// returns the attribute's value.
        /// </summary>
        private string SetClass(string cls, bool add) {
            List<string> names = new List<string>((GetAttr("class") ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            if (!add) names.Remove(cls);
            else if (!names.Contains(cls)) names.Add(cls);
            string value = string.Join(" ", names);
            SetAttr("class", value.Length == 0 ? null : value);
            return value;
        }
    }
}
