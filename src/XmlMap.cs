using System.Runtime.CompilerServices;

namespace Parse.Classes
{
    /// <summary>
    /// Imported means Script# generates no script for this class; these members only describe an
    /// object defined elsewhere in script.
    /// </summary>
    [Imported]
    public class XmlMap {
        public ParseXmlOptions options;
        public int level;

        /// <summary>
        /// Per-element hook; subclasses override it and should call base.
        /// </summary>
        [PreserveName]
        public virtual void Any(ParseXml po) {
        }

        [PreserveName]
        public virtual void Area(ParseXml po) {
        }
    }
}
