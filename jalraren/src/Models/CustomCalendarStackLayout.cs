using System;
using Xamarin.Forms;

namespace jalraren.Models
{
    /// <summary>
    /// One cell of DatePickerPopup's month or year grid, carrying the date it stands for.
    /// </summary>
    public class CustomCalendarStackLayout : StackLayout
    {
        // The popup reads the field and writes the property: both are one value.
        public DateTime dateTime;
        public DateTime DateTimeInfo
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        // "monthview" or "yearview": which grid the cell belongs to.
        public string dateType { get; set; }
        public bool isWeekEndingDate { get; set; }
        public bool IsCurrentMonthsDate { get; set; }
    }
}
