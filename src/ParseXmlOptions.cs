/*
 * Options for the ParseXml walk: per-tag filters, tag-name case handling, self-closing output and
 * a default filter.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace Parse.Classes
{
    [IgnoreNamespace]
    public sealed class ParseXmlOptions
    {
        public Dictionary controller;
        public bool usecase;
        public bool lonely;

        [PreserveCase, PreserveName]
        public ParseXmlFilterDelegate Filter;
    }
}
