using System.Globalization;
using jalraren.Resources;

namespace jalraren.Models
{
    /// <summary>
    /// Labels of DatePickerPopup's grids, in the UI language.
    /// </summary>
    public class GlobalVar
    {
        /// <summary>
        /// Weekday header of column index, Monday first (0 Monday .. 6 Sunday), abbreviated to fit
        /// a seventh of the popup.
        /// </summary>
        public string GetWeekDaysLabelOfIndex(int index)
        {
            // DayOfWeek counts Sunday as 0, so Monday-first index i is day (i + 1) % 7.
            return CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[(index + 1) % 7];
        }

        /// <summary>
        /// Month name of index 0 (January) .. 11 (December).
        /// </summary>
        public string GetMonthsLabelOfIndex(int index)
        {
            string[] months = { AppResources.OCA_OCAK, AppResources.SUB_SUBAT, AppResources.MAR_MART, AppResources.NIS_NISAN, AppResources.MAY_MAYIS, AppResources.HAZ_HAZIRAN, AppResources.TEM_TEMMUZ, AppResources.AGU_AGUSTOS, AppResources.EYL_EYLUL, AppResources.EKI_EKIM, AppResources.KAS_KASIM, AppResources.ARA_ARALIK };
            return months[index];
        }
    }
}
