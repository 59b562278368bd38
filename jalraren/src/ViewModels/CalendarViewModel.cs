using System;
using System.Windows.Input;
using jalraren.Views;
using Xamarin.Forms;

namespace jalraren.ViewModels
{
    /// <summary>
    /// DatePickerPopup's header: the shown month or year, the arrows and the month/year switch.
    /// </summary>
    public class CalendarViewModel : BaseViewModel
    {
        readonly DatePickerPopup popup;

        string currentDate;
        public string CurrentDate
        {
            get { return currentDate; }
            set { SetProperty(ref currentDate, value); }
        }

        // "monthview" or "yearview", set by the popup when it shows a grid.
        public string CurrentCalendarView { get; set; }

        public Command<string> PreviousCalendarCommand { get; }
        public Command<string> NextCalendarCommand { get; }
        public ICommand CalendarViewCommand { get; }

        public CalendarViewModel(DatePickerPopup popup)
        {
            this.popup = popup;
            PreviousCalendarCommand = new Command<string>(Move);
            NextCalendarCommand = new Command<string>(Move);
            CalendarViewCommand = new Command(() =>
            {
                if (CurrentCalendarView == "monthview")
                {
                    popup.YearLayout(popup.calendarUI_DT);
                }
                else
                {
                    popup.MonthLayout(popup.calendarUI_DT);
                }
            });
        }

        /// <summary>
        /// "prev" or "next": one month in the month view, one year in the year view, as long as
        /// the new month or year still overlaps the popup's range.
        /// </summary>
        void Move(string direction)
        {
            int step = direction == "prev" ? -1 : 1;
            DateTime shown = new DateTime(popup.calendarUI_DT.Year, popup.calendarUI_DT.Month, 1);
            if (CurrentCalendarView == "yearview")
            {
                DateTime year = new DateTime(shown.Year + step, shown.Month, 1);
                if (year.Year >= popup.minDateRange.Year && year.Year <= popup.maxDateRange.Year)
                {
                    popup.YearView(year);
                }
            }
            else
            {
                DateTime month = shown.AddMonths(step);
                if (month.AddMonths(1).AddDays(-1) >= popup.minDateRange.Date && month <= popup.maxDateRange.Date)
                {
                    popup.MonthView(month);
                }
            }
        }
    }
}
