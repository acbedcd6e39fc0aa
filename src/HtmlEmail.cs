using System.Runtime.CompilerServices;

namespace Parse.Classes
{
    /// <summary>
    /// Script# emits this class without a namespace prefix, so generated script reaches it by its
    /// bare name.
    /// </summary>
    [IgnoreNamespace]
    public class HtmlEmail {
        /// <summary>
        /// Removes all possible email response blocking styles from the HTML according to the
        /// filtering features listed at http://webdesignerwall.com/tutorials/responsive-email-design-part-3#filtering_features
        /// </summary>
        /// <param name="txt">HTML string to convert to email</param>
        /// <returns>Email compatible HTML content</returns>
        [PreserveCase, AlternateSignature, PreserveName]
        public static string ToEmail(string txt) {
            return ToEmail(txt, null);
        }

        /// <summary>
        /// Removes all possible email response blocking styles from the HTML according to the
        /// filtering features listed at http://webdesignerwall.com/tutorials/responsive-email-design-part-3#filtering_features
        /// </summary>
        /// <param name="txt">HTML string to convert to email</param>
        /// <param name="options">Options </param>
        /// <returns>Email compatible HTML content</returns>
        [PreserveName, PreserveCase]
        public static string ToEmail(string txt, ParseXmlOptions options) {
            // A null options value is replaced with a fresh ParseXmlOptions by the HtmlTransform
            // constructor, so callers may pass null here.
            return ParseXml.Transform(txt, new HtmlEmailMap(options));
        }
    }
}
