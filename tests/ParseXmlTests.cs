/*
 * Exercises ParseXml through small inputs: Process with a filter, Transform with HtmlTransform
 * subclasses, Parse with a filter and per-tag controller, Clean, and the element helpers. The
 * nested Map subclass records each element's tag and level. It then runs an optional check, which
 * may change the element, before the base transform writes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Parse.Classes;
using Xunit;

public class ParseXmlTests {
    /// <summary>
    /// Records each element with its level, runs a test's check on it and keeps pre raw.
    /// </summary>
    private sealed class Map : HtmlTransform {
        /// <summary>
        /// Each entry is the tag name followed by its level, so a b inside a top-level div is
        /// recorded as b2.
        /// </summary>
        public readonly List<string> seen = new List<string>();
        private readonly Action<ParseXml> check;

        public Map(ParseXmlOptions options, Action<ParseXml> check = null) : base(options) {
            this.check = check;
        }

        public override void Any(ParseXml po) {
            seen.Add(po.tagName + level);
            // The check runs before base.Any, so a rename made here shows up in the output.
            check?.Invoke(po);
            base.Any(po);
        }

        public override void Area(ParseXml po) {
            // A pre goes through BuildInner instead of the base Area, so its children are neither
            // recorded nor checked: the b inside it stays b and no b3 appears.
            if (po.tagName == "pre") ParseXml.BuildInner(po); else base.Area(po);
        }
    }

    [Fact]
    public void ProcessDropsFilteredElementsWithTheirWhitespace() {
        string list = "<ul>\n  <li>one</li>\n  <li class=\"ad\">buy</li> tail\n</ul>";
        // The filter receives the class attribute value; rejecting "ad" removes that li and the
        // newline and indent before it, while the " tail" text after its end tag stays.
        ProcessXml result = ProcessXml.Process(list, new XmlMap { options = new ParseXmlOptions { Filter = (po, cls) => cls != "ad" } });
        Assert.Equal(("<ul>\n  <li>one</li> tail\n</ul>", true), (result.output, result.changed));
        // With no filter nothing is dropped, so the output equals the input and changed is false.
        result = ProcessXml.Process(list, new XmlMap());
        Assert.Equal((list, false), (result.output, result.changed));
    }

    [Fact]
    public void TransformRunsACustomMapByLevel() {
        Map map = new Map(null, po => { if (po.tagName == "b") po.tagName = "strong"; });
        Assert.Equal("<div><strong>bold</strong><pre><b>raw</b></pre></div>", ParseXml.Transform("<div><b>bold</b><pre><b>raw</b></pre></div>", map));
        Assert.Equal(new[] { "div1", "b2", "pre2" }, map.seen);
    }

    [Fact]
    public void ParseShowsElementsToFilterAndController() {
        List<string> seen = new List<string>();
        ParseXmlOptions options = new ParseXmlOptions { Filter = (po, cls) => { seen.Add(po.tagName + ":" + cls); return true; } };
        // For a td, the controller entry is called in place of Filter; since it returns false, the
        // i inside a td is never reported.
        options.controller = new Dictionary { { "td", (ParseXmlFilterDelegate)((po, cls) => { seen.Add("td"); return false; }) } };
        ParseXml.Parse("<table class=\"t wide\"><tr><td>1</td><td><i>2</i></td></tr></table><!-- <em>no</em> --><hr>", options);
        // The em inside the comment is not reported, and a tag without a class passes an empty
        // string.
        Assert.Equal(new[] { "table:t wide", "tr:", "td", "td", "hr:" }, seen);
    }

    [Fact]
    public void CleanRemovesTagsAndComments() {
        // Tags and comments are removed, while the entity and the bare "<" followed by a space
        // stay as written.
        Assert.Equal("Hello world\nBye &amp; 1 < 2", ParseXml.Clean("<p class=\"a\">Hello <b>world</b><!-- note --></p>\n<br/>Bye &amp; 1 < 2"));
    }

    [Fact]
    public void EndTagsFollowNestingCaseAndLonely() {
        // By default tag names are lowercased, end tags included, while attribute names keep their
        // case; usecase keeps tag names as written.
        Assert.Equal("<div Class=\"a\">x</div><br>", ParseXml.Transform("<DIV Class=\"a\">x</div><Br>", new HtmlTransform(null)));
        Assert.Equal("<DIV>x</div><Br>", ParseXml.Transform("<DIV>x</div><Br>", new HtmlTransform(new ParseXmlOptions { usecase = true })));
        // With lonely, void tags are closed as <br/> and <img/>. The ">" inside a quoted value
        // does not end the tag, and an already closed <br /> is left as it is.
        Assert.Equal("<p>a<br/>b<img alt=\"1>0\"/><br /></p>", ParseXml.Transform("<p>a<br>b<img alt=\"1>0\"><br /></p>", new HtmlTransform(new ParseXmlOptions { lonely = true })));
        Map map = new Map(null);
        // The self-closed div takes no children, and the end tag inside the comment closes
        // nothing. The "</DIV>" is written lowercase, and the space in "</div >" is removed.
        Assert.Equal("<div><div/><!-- </div> --><div>a</div> </div>", ParseXml.Transform("<div><div/><!-- </div> --><div>a</DIV> </div >", map));
        Assert.Equal(new[] { "div1", "div2", "div2" }, map.seen);
    }

    [Fact]
    public void ElementCallsReadAndWriteAttributesClassesAndStyles() {
        string tag = null;
        ParseXml.Transform("text \n <p id=\"one\" class=\"x a\" hidden title='q' style=\"Color: red; margin:0\">", new Map(null, po => {
            Assert.Equal(("text", " \n "), (po.GetFront(), po.GetWhite()));
            // Attribute lookup ignores case, gives "" for an attribute without a value, and null
            // for one that is absent.
            Assert.Equal(new[] { "one", "", "q", null }, new[] { po.GetAttr("ID"), po.GetAttr("hidden"), po.GetAttr("title"), po.GetAttr("lang") });
            // AddClass appends only a class that is missing, and both calls return the resulting
            // class list.
            Assert.Equal(new[] { "x a b", "x a b", "a b" }, new[] { po.AddClass("b"), po.AddClass("a"), po.RemoveClass("x") });
            // Property names are lowercased and the spaces around ":" and ";" are removed.
            Assert.Equal("color:red;margin:0", po.BuildStyle());
            // Edits to the style map carry into the next BuildStyle, and a newly added key goes
            // after the existing ones.
            po.GetStyleMap().Remove("margin");
            po.GetStyleMap()["font-weight"] = "bold";
            po.SetAttr("style", po.BuildStyle());
            // A null value removes the attribute, and the number 3 is written double-quoted after
            // the existing attributes, while title keeps its single quotes.
            po.SetAttr("hidden", null);
            po.SetAttr("data-n", 3);
            tag = po.BuildTag();
        }));
        Assert.Equal("<p id=\"one\" class=\"a b\" title='q' style=\"color:red;font-weight:bold\" data-n=\"3\">", tag);
    }
}
