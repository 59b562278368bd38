/*
 * Turns a date into a short relative-time phrase. It measures the seconds between that date and
 * the current UTC time, checks them against rising thresholds from under a minute to over a year,
 * and returns the first matching resource string, filled in with a count where one applies.
 */
using System;

namespace jalraren.Helper
{
    public class RelativeTimeHelper
    {
        public static string Calculate(DateTime date)
        {
            TimeSpan ts;
            DateTime now = DateTime.UtcNow;
            // The date is compared with UtcNow, so a date of another kind shifts the result by its
            // offset.
            ts = new TimeSpan(now.Ticks - date.Ticks);
            double delta = Math.Abs(ts.TotalSeconds);

            if (delta < 1 * 60)
                return (ts.Seconds == 1 || ts.Seconds == 0) ? Resources.AppResources._1_SANIYE_ONCE : string.Format(Resources.AppResources.SANIYE_ONCE, ts.Seconds);

            if (delta < 2 * 60)
                return Resources.AppResources._1_DAKIKA_ONCE;

            if (delta < 45 * 60)
                return (ts.Minutes == 0) ? Resources.AppResources._1_DAKIKA_ONCE : string.Format(Resources.AppResources.DAKIKA_ONCE, ts.Minutes);


            if (delta < 90 * 60)
                return Resources.AppResources._1_SAAT_ONCE;

            if (delta < 24 * 60 * 60)
                return (ts.Hours == 0) ? Resources.AppResources._1_SAAT_ONCE : string.Format(Resources.AppResources.SAAT_ONCE, ts.Hours);


            if (delta < 48 * 60 * 60)
                return Resources.AppResources._1_GUN_ONCE;

            if (delta < 7 * 24 * 60 * 60)
                return string.Format(Resources.AppResources.GUN_ONCE, ts.Days);

            if (delta < 2 * 7 * 24 * 60 * 60)
                return Resources.AppResources._1_HAFTA_ONCE;

            // Any span of 14 to 20 days yields the fixed count 2.
            if (delta < 3 * 7 * 24 * 60 * 60)
                return string.Format(Resources.AppResources.HAFTA_ONCE, 2);

            // Spans of 21 to 29 days fall back to a day count, e.g. 25 days formats 25.
            if (delta < 30 * 24 * 60 * 60)
                return (ts.Days == 0) ? Resources.AppResources._1_GUN_ONCE : string.Format(Resources.AppResources.GUN_ONCE, ts.Days);

            if (delta < 12 * 30 * 24 * 60 * 60)
            {
                // Whole 30-day blocks, e.g. 95 days gives 3.
                int months = Convert.ToInt32(Math.Floor((double)ts.Days / 30));
                return months <= 1 ? Resources.AppResources._1_AY_ONCE : string.Format(Resources.AppResources.AY_ONCE, months);
            }
            else
            {
                // Whole 365-day years, e.g. 400 days gives 1 and uses the singular resource.
                int years = Convert.ToInt32(Math.Floor((double)ts.Days / 365));
                return years <= 1 ? Resources.AppResources._1_YIL_ONCE : string.Format(Resources.AppResources.YIL_ONCE, years);
            }
        }
    }
}
