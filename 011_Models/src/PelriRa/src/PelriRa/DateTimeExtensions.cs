/*
 * Converts UTC DateTime values to the "E. South America Standard Time" zone, which is looked up
 * once when the class initializes.
 */
using System;

namespace PelriRa
{
    public static class DateTimeExtensions
    {
        private static TimeZoneInfo TimeZone { get; } = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");

        public static DateTime ConvertFromUTC(this DateTime date)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(date, TimeZone);
        }
    }
}
