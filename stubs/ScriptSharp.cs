// Stand-in for the parts of Script#'s own mscorlib that src/ uses: the compiler's attributes, its
// untyped Dictionary and Type.SetField. Script# itself is served by no registry here.

namespace System.Runtime.CompilerServices {
    /// <summary>
    /// Plain markers: in Script# they only steer the script that it writes.
    /// </summary>
    public sealed class IgnoreNamespaceAttribute : Attribute { }
    public sealed class ImportedAttribute : Attribute { }
    public sealed class PreserveCaseAttribute : Attribute { }
    public sealed class PreserveNameAttribute : Attribute { }
    public sealed class AlternateSignatureAttribute : Attribute { }
}

namespace System.Collections {
    /// <summary>
    /// Script#'s untyped dictionary: string keys, object values.
    /// </summary>
    public class Dictionary : Generic.Dictionary<string, object> { }
}

/// <summary>
/// Script#'s Type, in the global namespace so that src/ binds to it before System.Type.
/// </summary>
internal static class Type {
    /// <summary>
    /// Sets the public field of that name; a name with no field is skipped, since nothing reads it.
    /// </summary>
    public static void SetField(object instance, string name, object value) {
        instance.GetType().GetField(name)?.SetValue(instance, value);
    }
}
