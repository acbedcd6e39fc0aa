using System;
using Parse.Classes;

/// <summary>
/// Reads HTML from standard input and writes its email form to standard output.
/// </summary>
internal static class Program {
    private static void Main() {
        Console.Write(HtmlEmail.ToEmail(Console.In.ReadToEnd()));
    }
}
