/*
 * Turns a date, given as text or a DateTime, into the first and last second of its day for range
 * queries, either as DateTime values or as fixed SQLite text. It also formats a shifted time as
 * ISO-style text ending in Z.
 */
using System;

namespace Common
{
    public static class TimeHelper
    {
        public static DateTime StringToSelectBeginTime(this string time)
        {
            return StringToSelectBeginTime(Convert.ToDateTime(time));
        }

        public static DateTime StringToSelectEndTime(this string time)
        {
            return StringToSelectEndTime(Convert.ToDateTime(time));
        }

        /// <summary>
        /// Formats the value with the current culture's long date pattern and parses it back, which
        /// drops the time of day and leaves midnight.
        /// </summary>
        public static DateTime StringToSelectBeginTime(this DateTime time)
        {
            return Convert.ToDateTime(time.ToString("D"));
        }

        /// <summary>
        /// Midnight of the next day minus one second: a time of 14:05 becomes 00:00:00 of the next
        /// day, then 23:59:59 of the original day. Moments after 23:59:59.000 fall outside the
        /// range.
        /// </summary>
        public static DateTime StringToSelectEndTime(this DateTime time)
        {
            var time1 = time.AddDays(1);


            time1 = Convert.ToDateTime(time1.ToString("D"));

            return time1.AddSeconds(-1);
        }

        public static string StringToSqliteSelectBeginTime(this string time)
        {
            // Fixed-width, zero-padded text, so that SQLite text comparison orders it as time. The
            // colons are escaped so the culture's time separator is not used.
            return Convert.ToDateTime(time).ToString(@"yyyy-MM-dd 00\:00\:00");
        }

        public static string StringToSqliteSelectEndTime(this string time)
        {
            return Convert.ToDateTime(time).ToString(@"yyyy-MM-dd 23\:59\:59");
        }


        //2018-03-18T09:28:52Z
        public static string ConvertAliTimeAddSeconds(this DateTime time, int addSeconds = 3)
        {
            // T and Z are written as literal characters, and the time is formatted as given, in
            // 24-hour form.
            return time.AddSeconds(addSeconds).ToString(@"yyyy-MM-ddTHH\:mm\:ssZ");
        }

        //2018-03-18T09:28:52Z 加3天
        public static string ConvertAliTimeAddDays(this DateTime time, int addDays = 3)
        {
            return time.AddDays(addDays).ToString(@"yyyy-MM-ddTHH\:mm\:ssZ");
        }



    }
}
