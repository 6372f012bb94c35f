using System;

namespace Jalvatia.Common
{
    public static class PublicExtensionHelper
    {
        public static string TrimStartBy(this string text, char trimChar)
        {
            return text.TrimStart(trimChar);
        }

        /// <summary>
        /// The non-blank parts, trimmed.
        /// </summary>
        public static string[] SplitBy(this string text, char separator)
        {
            return Array.ConvertAll(text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries), a => a.Trim());
        }

        /// <summary>
        /// The same 32 bits read unsigned, so a negative count wraps.
        /// </summary>
        public static uint ConvertIntToUInt32(this int value)
        {
            return unchecked((uint)value);
        }

        /// <summary>
        /// A count as the wallet writes it: 8 uppercase hex digits.
        /// </summary>
        public static string ConvertMlbPointsTimesHexString(this uint value)
        {
            return value.ToString("X8");
        }
    }
}
