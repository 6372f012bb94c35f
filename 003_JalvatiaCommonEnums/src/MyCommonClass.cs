using System;

namespace Jalvatia.Common
{
    public static class MyCommonClass
    {
        /// <summary>
        /// A new row Id: 32 hex digits.
        /// </summary>
        public static string NewTableId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
