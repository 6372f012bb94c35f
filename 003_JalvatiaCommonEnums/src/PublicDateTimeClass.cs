using System;

namespace Jalvatia.Common
{
    public static class PublicDateTimeClass
    {
        /// <summary>
        /// Any number or numeric text to int; null gives 0, other text throws FormatException.
        /// </summary>
        public static int ConvertToInt(this object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
