using System.Runtime.CompilerServices;

namespace Parse.Classes
{
    /// <summary>
    /// Imported means Script# generates no script for this class; these members only describe an
    /// object defined elsewhere in script.
    /// In the .NET build the bodies do that script's work.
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
            po.Append(po.GetFront() + po.GetWhite() + po.BuildTag());
        }

        [PreserveName]
        public virtual void Area(ParseXml po) {
            ParseXml.ParseInner(po);
        }
    }
}
