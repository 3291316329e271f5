// Stand-in for the Z.ExtensionMethods package (not served here): only the extension methods
// the StandardPecker code calls, in the global namespace where the package declares them.
using System;
using System.Collections.Generic;

public static partial class Extensions
{
    public static bool IsNullOrWhiteSpace(this string @this)
    {
        return string.IsNullOrWhiteSpace(@this);
    }

    public static bool IsNotNullOrWhiteSpace(this string @this)
    {
        return !string.IsNullOrWhiteSpace(@this);
    }

    public static IEnumerable<T> ForEach<T>(this IEnumerable<T> @this, Action<T> action)
    {
        foreach (var item in @this)
        {
            action(item);
        }
        return @this;
    }

    public static string[] Split(this string @this, string separator, StringSplitOptions option = StringSplitOptions.None)
    {
        return @this.Split(new[] { separator }, option);
    }
}

namespace Z.ExtensionMethods
{
    /// <summary>The namespace the code imports; the methods themselves are global, as in the package.</summary>
    public static class NamespaceMarker
    {
    }
}
