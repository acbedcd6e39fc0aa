using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Parse.Classes
{

    /// <summary>
    /// Imported, so every body here is a placeholder for the compiler; the real work happens in
    /// script supplied elsewhere.
    /// </summary>
    [Imported][IgnoreNamespace]
    public sealed class ParseXml {
        public string tagName;
        public string tagAttr;
        public string tagEndr;

        /// <summary>
        /// Declares a one-argument overload for script callers without emitting a separate method.
        /// </summary>
        [AlternateSignature, PreserveName, PreserveCase]
        public extern static string Clean (string txt);

        [PreserveCase, PreserveName]
        public static void Parse(string text, ParseXmlOptions options) {
        }


        [PreserveCase, PreserveName]
        public static void ParseInner(ParseXml po) {
        }


        [PreserveCase, PreserveName]
        public static void ParseRecur(ParseXml po) {
        }


        [PreserveCase, PreserveName]
        public static void BuildInner(ParseXml po) {
        }
        

        /// <summary>
        /// These instance methods return null or false only in this declaration; callers get the
        /// script implementation's values.
        /// </summary>
        public string Buffer() {
            return null;
        }

        public void Append(string txt) {
        }

        public string GetFront() {
            return null;
        }

        public string GetWhite() {
            return null;
        }

        public string GetTag() {
            return null;
        }

        public bool HasInner() {
            return false;
        }

        public string GetInner() {
            return null;
        }

        public string GetOuter() {
            return null;
        }

        public string GetEndTag() {
            return null;
        }

        public string GetAttr (string n) {
            return null;
        }

        public void SetAttr(string n, object v) {
        }

        public string RemoveClass(string cls) {
            return null;
        }

        public string AddClass(string cls) {
            return null;
        }

        public Dictionary<string,string> GetStyleMap() {
            return null;
        }

        public string BuildTag() {
            return null;
        }

        public string BuildStyle() {
            return null;
        }

        /// <summary>
        /// Allows running a custom transform on the parsed markup.
        /// </summary>
        /// <param name="txt">The markup text to transform</param>
        /// <param name="map"><see cref="HtmlTransform"/></param>
        /// <returns>Transformed markup</returns>
        [PreserveCase, PreserveName]
        public static string Transform(string txt, HtmlTransform map) {
            // The null return is a stub; at runtime the imported script's Transform result is
            // used.
            return null;
        }
    }
}
