using System;
using System.Globalization;

namespace dalrabex.Extensions
{
    public static class DateTimeExtensions
    {
        // The key of a day's group in a list: the day, written out.
        public static string DataToStingToGroup(this DateTime date)
        {
            return date.ToString("dddd, dd MMMM yyyy", new CultureInfo("pt-PT"));
        }
    }
}
