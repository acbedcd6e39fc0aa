/*
 * Makes markup email-safe by deleting, from each styled element, the inline style declarations
 * that email clients filter out. HtmlTransform seeds the options (a fresh ParseXmlOptions when
 * null) and starts level at 1; HtmlEmailMap rewrites the style before XmlMap.Any writes the tag.
 */
using System;
using System.Runtime.CompilerServices;

namespace Parse.Classes
{
    [IgnoreNamespace]
    public class HtmlTransform : XmlMap {
        public HtmlTransform(ParseXmlOptions options) {
            Type.SetField(this, "options", options ?? new ParseXmlOptions());
            Type.SetField(this, "level", 1);
            Type.SetField(this, "blk", 0);
        }
    }
    [IgnoreNamespace]
    public class HtmlEmailMap : HtmlTransform {
        public HtmlEmailMap(ParseXmlOptions options) : base(options) {
        }

        /// <summary>
        /// Removes the styles that email clients filter out, then defers to the base behaviour.
        /// </summary>
        public override void Any(ParseXml po) {
            if (po.GetAttr("style") != null) {
                foreach (string name in new string[] { "position", "float", "z-index", "top", "right", "bottom", "left", "overflow", "visibility" }) {
                    po.GetStyleMap().Remove(name);
                }
                string style = po.BuildStyle();
                // An emptied style, as from style="float:left", removes the attribute.
                po.SetAttr("style", style.Length == 0 ? null : style);
            }
            // Must follow the edit, since the base builds the tag from tagAttr.
            base.Any(po);
        }
    }
}
