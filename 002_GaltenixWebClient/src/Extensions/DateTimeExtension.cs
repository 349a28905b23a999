/*
 * Formats dates for display. DateTime values are first shifted by a shared minute offset, while
 * DateTimeOffset values are formatted without a shift. Month and day names follow the current
 * culture.
 */
namespace Galtenix.Web.Client.Extensions
{
    public static class DateTimeExtension
    {
        private const string MONTH_DATE_FORMAT = "MMMM yyyy";
        private const string DATE_FORMAT = "yyyy-MM-dd HH.mm";
        private const string BLOG_DATE_FORMAT = "dd MMM yyyy";

        /// <summary>
        /// Minutes added by ToRealLocalTime. It is shared by every caller and is 0 until assigned,
        /// which leaves times unchanged.
        /// </summary>
        public static int sTimezoneOffset;

        public static DateTime ToRealLocalTime(this DateTime datetime)
        {
            return datetime.AddMinutes(sTimezoneOffset);
        }

        public static string ToRealLocalDefaultString(this DateTime dateTime)
        {
            return dateTime.ToRealLocalTime().ToString(DATE_FORMAT);
        }
        
        public static string GaltenixLongDateString(this DateTimeOffset dateTime)
        {
            return dateTime.ToString(DATE_FORMAT);
        }

        public static string GaltenixBlogDateString(this DateTimeOffset dateTime)
        {
            return dateTime.ToString(BLOG_DATE_FORMAT);
        }

        public static string ToRealLocalMonthString(this DateTime dateTime)
        {
            return dateTime.ToRealLocalTime().ToString(MONTH_DATE_FORMAT).UppercaseFirstLetter();
        }

        /// <summary>
        /// Uppercases only the first character, using invariant rules, so a lowercase culture month
        /// name starts with a capital. Its only caller passes "MMMM yyyy" output, which always
        /// contains the year and so is never empty.
        /// </summary>
        private static string UppercaseFirstLetter(this string text)
        {
            return text.Substring(0, 1).ToUpperInvariant() + text.Substring(1, text.Length - 1);
        }
    }
}
