/*
 * Checks that HtmlEmail.ToEmail drops position, top, float, z-index and visibility declarations.
 * It keeps and compacts the other declarations, and removes a style attribute that is left empty.
 */
using Parse.Classes;
using Xunit;

public class HtmlEmailTests {
    [Fact]
    public void ToEmailRemovesBlockingStyles() {
        Assert.Equal("<div style=\"color:red\">\n  <p style=\"margin:0\">Hi<br>there</p>\n  <img src=\"a.png\"/>\n</div>",
            HtmlEmail.ToEmail("<div style=\"position: absolute; color: red; TOP:0\">\n  <p style=\"float:left;margin:0\">Hi<br>there</p>\n  <img src=\"a.png\" style=\"z-index:2\"/>\n</div>"));
        Assert.Equal("<p>a<br/>b</p>", HtmlEmail.ToEmail("<P STYLE=\"visibility:hidden\">a<br>b</P>", new ParseXmlOptions { lonely = true }));
    }
}
