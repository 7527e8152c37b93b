/*
 * Guard methods that throw ArgumentException, carrying the caller's parameter name, when a string
 * is null or empty or lacks a given prefix.
 */
using System;

namespace Telravel.Shared
{
    public static class Requires
    {
        public static void IsNotNullOrEmpty(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("Value must not be null or empty.", name);
        }

        public static void StartsWith(string value, string name, string prefix)
        {
            // A null value fails the check instead of being dereferenced. The ordinal comparison
            // is case-sensitive and ignores culture.
            if (value == null || !value.StartsWith(prefix, StringComparison.Ordinal))
                throw new ArgumentException(string.Format("Value must start with \"{0}\".", prefix), name);
        }
    }
}
