using System;
using System.Text;

namespace Steam_Notifier
{
    /// <summary>
    /// string.Replace(string, string, StringComparison) as .NET Core has it, for net48: every
    /// occurrence of oldValue, found with the given comparison, is replaced by newValue.
    /// </summary>
    internal static class StringExtensions
    {
        public static string Replace(this string text, string oldValue, string newValue, StringComparison comparisonType)
        {
            if (oldValue.Length == 0)
            {
                throw new ArgumentException("String cannot be of zero length.", "oldValue");
            }
            StringBuilder result = new StringBuilder();
            int start = 0;
            int found;
            while ((found = text.IndexOf(oldValue, start, comparisonType)) >= 0)
            {
                result.Append(text, start, found - start).Append(newValue);
                start = found + oldValue.Length;
            }
            return result.Append(text, start, text.Length - start).ToString();
        }
    }
}
