using System.Runtime.CompilerServices;

namespace Parse.Classes
{
    [Imported]
    [IgnoreNamespace]
    public sealed class ProcessXml {
        /// <summary>
        /// Result text after processing; changed reports whether the map altered anything.
        /// </summary>
        public string output;
        public bool changed;

        /// <summary>
        /// Allows running a custom transform on the parsed markup.
        /// </summary>
        /// <param name="content">The markup text to transform</param>
        /// <param name="map"><see cref="XmlMap"/></param>
        /// <returns>Processing result</returns>
        [PreserveCase, PreserveName]
        public static ProcessXml Process(string content, XmlMap map) {
            string output = ParseXml.Walk(content, map);
            return new ProcessXml { output = output, changed = output != content };
        }
    }
}
