/*
 * Element filter given the class text; returning false omits that element from the output.
 */
namespace Parse.Classes {
    public delegate bool ParseXmlFilterDelegate(ParseXml po, string classNames);
}
