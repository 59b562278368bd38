/*
 * Shows a popup calendar for picking a date between a minimum and a maximum, first as a grid of
 * days and on demand as a grid of the twelve months of a year. The constructor copies colours and
 * options from a CalendarGlobalData, creates a CalendarViewModel that holds the header text and
 * the current view name, and opens the day grid. MonthLayout and YearLayout build their cell grids
 * once and afterwards only toggle visibility, while MonthView and YearView refill the same cells
 * and pass each one to CheckIfValid, which decides whether it is tappable and highlighted. Every
 * enabled cell shares one tap recognizer routed to CalendarDateSelected. One button handler raises
 * DateSelected with the last chosen date before closing the popup.
 */
using jalraren.Models;
using jalraren.Resources;
using jalraren.ViewModels;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DatePickerPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Colours and fill settings copied from CalendarGlobalData by InitiateCommonVariables;
        /// selectedFillType decides whether ClearPreviousSelected restores a cell's look.
        /// </summary>
        Color selectedDateColor, disabledColor, oldMonthDatesColor;
        String borderType, weekEndingDay, selectedFillType;
        Color activatedColor;
        Color TextColor;
        /// <summary>
        /// Inclusive bounds; CheckIfValid compares only their date parts, while
        /// ClearPreviousSelected compares the full values.
        /// </summary>
        public DateTime minDateRange, maxDateRange;
        public String DateFormat;
        /// <summary>
        /// Month and year currently on screen; MonthView and YearView overwrite the value copied
        /// from the global data, and CheckIfValid enables day cells only when their month equals
        /// this month.
        /// </summary>
        public DateTime calendarUI_DT;

        /// <summary>
        /// Raises an event when a date has been selected.
        /// </summary>
        public event EventHandler<DateTime> DateSelected;
        /// <summary>
        /// Cell drawn as selected; CalendarDateSelected restores it through ClearPreviousSelected
        /// before marking a new one, and CheckIfValid points it at the day cell that matches
        /// selectedDate.
        /// </summary>
        CustomCalendarStackLayout selectedLayout;
        /// <summary>
        /// -1 turns off the weekday filter in CheckIfValid; any other value is compared with the
        /// DayOfWeek number, where Sunday is 0.
        /// </summary>
        Int32 allowedDayOfWeek = -1;
        /// <summary>
        /// Date reported through DateSelected; it starts as the constructor's date, so confirming
        /// without a tap reports that date unchanged.
        /// </summary>
        DateTime selectedDate;
        /// <summary>
        /// Shape of the year grid: 4 rows of 3 give the 12 month cells that YearView fills with k
        /// from 0 to 11.
        /// </summary>
        Int32 max_row_year = 4, max_col_year = 3;
        CalendarViewModel cvm;
        Boolean DateSet = false;
        public DateTime dateglobal;

        /// <summary>
        /// One recognizer instance is shared by every enabled cell; CheckIfValid adds it, and
        /// CalendarDateSelected reads the tapped cell from the sender.
        /// </summary>
        TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
        Grid month_layout;
        StackLayout year_layout;
        CalendarGlobalData calendarGlobalData;
        /// <summary>
        /// month_ccsl holds 49 cells in row-major order, the first 7 being weekday headers;
        /// year_ccsl holds 12 cells with January first.
        /// </summary>
        List<CustomCalendarStackLayout> month_ccsl, year_ccsl;
        /// <summary>
        /// Month last shown by MonthView; YearView highlights the month cell that matches it in
        /// both month and year.
        /// </summary>
        DateTime lastSelectedMonth;
        Object parentObj;
        public DatePickerPopup(CalendarGlobalData cgd, DateTime date, DateTime min, DateTime max)
        {
            InitializeComponent();

          



            minDateRange = min;
            maxDateRange = max;
            dateglobal = date;
            selectedDate = date;
            // calendarGlobalData must be assigned before InitiateCommonVariables reads it.
            calendarGlobalData = cgd;
            InitiateCommonVariables();
            cvm = new CalendarViewModel(this);
            BindingContext = cvm;
            // monthNames must exist before MonthLayout, which indexes it with Month - 1, so
            // January maps to index 0.
            monthNames = new List<String> { AppResources.OCA_OCAK, AppResources.SUB_SUBAT, AppResources.MAR_MART, AppResources.NIS_NISAN, AppResources.MAY_MAYIS, AppResources.HAZ_HAZIRAN, AppResources.TEM_TEMMUZ, AppResources.AGU_AGUSTOS, AppResources.EYL_EYLUL, AppResources.EKI_EKIM, AppResources.KAS_KASIM, AppResources.ARA_ARALIK };
            cvm.CurrentDate = String.Format("{0}, {1}", monthNames[date.Month - 1], date.Year);
            tapGestureRecognizer.Tapped += CalendarDateSelected;
            MonthLayout(date);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
        }

        public void InitiateCommonVariables()
        {
            parentObj = calendarGlobalData.Parent;
            selectedDateColor = calendarGlobalData.SelectedDateColor;
            disabledColor = calendarGlobalData.DisabledColor;
            oldMonthDatesColor = calendarGlobalData.OldMonthDatesColor;
            selectedFillType = calendarGlobalData.SelectedFillType;
            borderType = calendarGlobalData.BorderType;
            TextColor = calendarGlobalData.TextColor;
            DateFormat = calendarGlobalData.DateFormat;
            calendarUI_DT = calendarGlobalData.CalendarUI_DT;
            activatedColor = calendarGlobalData.ActivatedColor;
        }

        /// <summary>
        /// Switches to the day grid for the month of dt. The grid is built only on the first call;
        /// later calls just show it again, and every call refills it through MonthView.
        /// </summary>
        public void MonthLayout(DateTime dt)
        {
            cvm.CurrentCalendarView = "monthview";
            
            if (year_layout != null)
            {
                year_layout.IsVisible = false;

            }
            cvm.CurrentDate = String.Format("{0}, {1}", monthNames[dt.Month - 1], dt.Year);
            if (month_layout == null)
            {
                month_ccsl = new List<CustomCalendarStackLayout>();
                month_layout = new Grid { ColumnSpacing = 2, RowSpacing = 2, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                calendar_holder.Children.Add(month_layout);

                // Row 0 takes the weekday headers, and the six fixed 40-unit rows below hold up to
                // six weeks, the 42 day cells MonthView fills; the seven star columns split the
                // width evenly.
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                month_layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                month_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                // Creates all 49 cells in row-major order, so index row * 7 + column in month_ccsl
                // matches the grid position; row 0 is labelled with weekday names from GlobalVar
                // and never receives a date.
                for (Int32 i = 0; i < 7; i++)
                {
                    for (Int32 j = 0; j < 7; j++)
                    {
                        CustomCalendarStackLayout sl = new CustomCalendarStackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Transparent };
                        Label label = new Label { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, TextColor = Color.DarkGray };
                        sl.Children.Add(label);
                        month_ccsl.Add(sl);
                        month_layout.Children.Add(sl, j, i);
                        if (i == 0)
                        {
                            GlobalVar gv = new GlobalVar();
                            label.Text = gv.GetWeekDaysLabelOfIndex(j);
                            label.TextColor = Color.Goldenrod;
                        }
                    }
                }
            }
            else
            {

                month_layout.IsVisible = true;
            }
            MonthView(dt);
        }

        /// <summary>
        /// Switches to the twelve-month grid for the year of dt. It creates the grid on first use
        /// and otherwise just shows it, then fills it through YearView.
        /// </summary>
        public void YearLayout(DateTime dt)
        {
            if (month_layout != null) { month_layout.IsVisible = false; }
            if (year_layout == null)
            {
                year_ccsl = new List<CustomCalendarStackLayout>();
                year_layout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 5 };
                calendar_holder.Children.Add(year_layout);

                // Each row is a horizontal StackLayout of three month cells, added to year_ccsl in
                // reading order so that index k is month k + 1.
                for (Int32 i = 0; i < max_row_year; i++)
                {
                    StackLayout sl = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal, Spacing = 5 };
                    year_layout.Children.Add(sl);
                    for (Int32 j = 0; j < max_col_year; j++)
                    {
                        CustomCalendarStackLayout yearCsl = new CustomCalendarStackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,                           
                            BackgroundColor = activatedColor
                        };
                        Label label = new Label
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalTextAlignment = TextAlignment.Center,
                            HeightRequest = 40,
                            WidthRequest = 50
                        };
                        year_ccsl.Add(yearCsl);
                        yearCsl.Children.Add(label);
                        sl.Children.Add(yearCsl);
                    }
                }
            }
            else
            {
                year_layout.IsVisible = true;
            }
            YearView(dt);

        }

        /// <summary>
        /// Refills the month cells for dt.Year. Each cell starts with disabledColor, CheckIfValid
        /// recolours and enables it when the month fits the range, and the month last shown in the
        /// day grid is then painted with selectedDateColor.
        /// </summary>
        public void YearView(DateTime dt)
        {
            Int32 k = 0;
            calendarUI_DT = dt;
            cvm.CurrentCalendarView = "yearview";
            cvm.CurrentDate = String.Format("{0}", dt.Year);
            for (int i = 0; i < max_row_year; i++)
            {
                for (int j = 0; j < max_col_year; j++)
                {
                    CustomCalendarStackLayout sl = year_ccsl[k];
                    Label label = sl.Children[0] as Label;
                    GlobalVar gv = new GlobalVar();
                    label.Text = gv.GetMonthsLabelOfIndex(k);
                    // Each month cell carries the first day of its month, which CheckIfValid uses
                    // as the start of the span it tests.
                    sl.DateTimeInfo = new DateTime(calendarUI_DT.Year, k + 1, 1);
                    sl.dateType = "yearview";
                    label.TextColor = Color.Black;
                    label.VerticalTextAlignment = TextAlignment.Center;
                    sl.BackgroundColor = disabledColor;
                    CheckIfValid(sl);
                    // Example: after March 2024 has been shown in the day grid, lastSelectedMonth
                    // is March 2024, so the cell with k = 2 is highlighted only while dt.Year is
                    // 2024.
                    if (k + 1 == lastSelectedMonth.Month && dt.Year == lastSelectedMonth.Year)
                    {
                        sl.BackgroundColor = selectedDateColor;
                        label.TextColor = Color.White;

                    }
                    k++;
                }
            }
        }

        /// <summary>
        /// Sets whether a cell can be tapped and how it looks, according to its dateType.
        /// Recognizers are cleared first, so a cell that fails the checks cannot be tapped. Any
        /// exception is swallowed, and the cell keeps whatever state it had reached.
        /// </summary>
        public void CheckIfValid(CustomCalendarStackLayout sl)
        {
            try
            {
                int maxDay;
                sl.GestureRecognizers.Clear();
                switch (sl.dateType)
                {
                    case "yearview":
                        // A month cell passes when its first day is on or after the minimum and
                        // the day numbered min(days in month, maximum's day) of that month is on
                        // or before the maximum. Example: with maximum 15 June 2024, June tests
                        // June 15 and passes, while July tests July 15 and fails. With minimum 10
                        // January 2024, January fails because its first day is earlier.
                        if (DateTime.DaysInMonth(sl.DateTimeInfo.Year, sl.DateTimeInfo.Month) > maxDateRange.Day)
                        {
                            maxDay = maxDateRange.Day;

                        }
                        else
                        {
                            maxDay = DateTime.DaysInMonth(sl.DateTimeInfo.Year, sl.DateTimeInfo.Month);

                        }
                        DateTime newMinDate = new DateTime(sl.DateTimeInfo.Year, sl.DateTimeInfo.Month, sl.DateTimeInfo.Day);
                        DateTime newMaxDate = new DateTime(sl.DateTimeInfo.Year, sl.DateTimeInfo.Month, maxDay);
                        if ((newMinDate.Date >= minDateRange.Date) && (newMaxDate.Date <= maxDateRange.Date))
                        {
                            sl.GestureRecognizers.Add(tapGestureRecognizer);
                            sl.BackgroundColor = activatedColor;
                        }
                        break;
                    case "monthview":
                        // A day cell is enabled only when its date lies within the range, passes
                        // the weekday filter and belongs to the month on screen, so leading and
                        // trailing days of neighbouring months stay untappable.
                        if (sl.DateTimeInfo.Date >= minDateRange.Date)
                        {
                            if (sl.DateTimeInfo.Date <= maxDateRange.Date)
                            {
                                // When allowedDayOfWeek is -1, every weekday passes. Any other value allows
                                // only the day whose DayOfWeek number equals it.
                                if (allowedDayOfWeek == -1 || (allowedDayOfWeek != -1 && ((int)sl.DateTimeInfo.DayOfWeek) == allowedDayOfWeek))
                                {
                                    // Only month numbers are compared here; cells from adjacent
                                    // months always differ, because the grid spans three
                                    // consecutive months.
                                    if (sl.DateTimeInfo.Month == calendarUI_DT.Month)
                                    {
                                        sl.GestureRecognizers.Add(tapGestureRecognizer);
                                        sl.isWeekEndingDate = true;
                                        sl.BackgroundColor = activatedColor;
                                        Label l = sl.Children[0] as Label;
                                        l.TextColor = Color.Black;
                                        // The day and month of selectedDate are matched, not the
                                        // year, and the matching cell becomes selectedLayout.
                                        if (sl.DateTimeInfo.Day == selectedDate.Day)
                                        {
                                            if (sl.DateTimeInfo.Month == selectedDate.Month)
                                            {
                                                sl.BackgroundColor = Color.Goldenrod;
                                                l.TextColor = Color.White;
                                                selectedLayout = sl;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Fills the 42 day cells below the header for the month of dt, placing dates with Monday
        /// in the first column. Days from the previous month fill the cells before the 1st, then
        /// come the month's own days, then days of the next month numbered from 1.
        /// </summary>
        public void MonthView(DateTime dt)
        {
            lastSelectedMonth = dt;
            calendarUI_DT = dt;
            cvm.CurrentDate = String.Format("{0}, {1}", monthNames[dt.Month - 1], dt.Year);
            
            Int32 currentMonthDays = DateTime.DaysInMonth(dt.Year, dt.Month);
            // DayOfWeek counts Sunday as 0, so subtracting 1 and wrapping -1 to 6 gives a
            // Monday-based offset: Monday is 0 and Sunday is 6. Example: 1 March 2024 is a Friday,
            // 5 - 1 = 4, so four leading cells come from February.
            Int32 firstDay_dayOfWeek = (int)(new DateTime(dt.Year, dt.Month, 1).DayOfWeek) - 1;
            if (firstDay_dayOfWeek < 0)
            {
                firstDay_dayOfWeek = firstDay_dayOfWeek + 7;
            }

            DateTime prevMonth = calendarUI_DT.AddMonths(-1);
            Int32 prevMonthDays = DateTime.DaysInMonth(prevMonth.Year, prevMonth.Month);

            //Reset all
            Int32 k = 0;
            Int32 trailingDay = 1;

            // k counts only date cells and advances only when i != 0, so rows 1 to 6 cover k = 0
            // to 41, read from month_ccsl[k + 7] to skip the header row.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    CustomCalendarStackLayout sl = month_ccsl[k + 7];
                    Label lbl = sl.Children[0] as Label;
                    lbl.TextColor = Color.Gray;
                    sl.dateType = "monthview";
                    if (i != 0)
                    {
                        if (k < firstDay_dayOfWeek)
                        {
                            // Counts back from the previous month's last day. Example for March
                            // 2024: February has 29 days and the offset is 4, so k = 0 gives 29 -
                            // 3 = 26 and k = 3 gives 29.
                            Int32 prevMonthDateIndex = (prevMonthDays - ((firstDay_dayOfWeek - k - 1)));
                            lbl.Text = prevMonthDateIndex.ToString();
                            sl.BackgroundColor = Color.White;
                            sl.DateTimeInfo = new DateTime(calendarUI_DT.AddMonths(-1).Year, calendarUI_DT.AddMonths(-1).Month, prevMonthDateIndex);

                        }
                        else if (k >= firstDay_dayOfWeek && (k - firstDay_dayOfWeek) < currentMonthDays)
                        {
                            sl.BackgroundColor = Color.White;
                            // Example for March 2024: k = 4 shows 1 and k = 34 shows 31; cells
                            // from k = 35 onward then take 1 to 7 of April from trailingDay.
                            Int32 currentMonthIndex = (k + 1 - firstDay_dayOfWeek);
                            lbl.Text = currentMonthIndex.ToString();
                            sl.IsCurrentMonthsDate = true;
                            sl.DateTimeInfo = new DateTime(calendarUI_DT.Year, calendarUI_DT.Month, currentMonthIndex);
                        }
                        else if (k >= currentMonthDays + firstDay_dayOfWeek)
                        {
                            Int32 nextMonthDay = (trailingDay++);
                            lbl.Text = nextMonthDay.ToString();
                            sl.BackgroundColor = Color.White;
                            sl.DateTimeInfo = new DateTime(calendarUI_DT.AddMonths(1).Year, calendarUI_DT.AddMonths(1).Month, nextMonthDay);
                        }

                        // Every date cell is revalidated after its date is set, which also adds
                        // the shared tap recognizer again or leaves it removed.
                        CheckIfValid(sl);
                        k++;
                    }
                }
            }
        }

        /// <summary>
        /// Restores the look of a previously selected cell before another is marked. Only the
        /// "fillbox" fill type changes anything; "circle" or any other value leaves the cell as it
        /// is.
        /// </summary>
        public void ClearPreviousSelected(CustomCalendarStackLayout sl)
        {
            switch (selectedFillType)
            {
                case "circle":
                    break;
                case "fillbox":
                    if (sl.dateType == "yearview")
                    {
                        sl.BackgroundColor = activatedColor;
                    }
                    else
                   if (sl.dateType == "monthview")
                    {
                        // Day cells enabled by CheckIfValid have isWeekEndingDate set. They return
                        // to activatedColor, with black text when dateTime lies in the range and
                        // gray text otherwise. Other day cells get disabledColor or
                        // oldMonthDatesColor.
                        if (sl.isWeekEndingDate == true)
                        {
                            sl.BackgroundColor = activatedColor;
                            Label l = sl.Children[0] as Label;
                            if (sl.dateTime <= maxDateRange && sl.dateTime >= minDateRange)
                            {
                                l.TextColor = Color.Black;
                            }
                            else
                            {
                                l.TextColor = Color.Gray;
                            }
                        }
                        else if (sl.IsCurrentMonthsDate == true)
                        {
                            sl.BackgroundColor = disabledColor;
                        }
                        else
                        {
                            sl.BackgroundColor = oldMonthDatesColor;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Handles taps from the shared recognizer. It clears the old selection and paints the
        /// tapped cell with selectedDateColor and white text. It then stores the date for a day
        /// cell, or opens the day grid at that month for a month cell.
        /// </summary>
        public async void CalendarDateSelected(object s, EventArgs e)
        {
            CustomCalendarStackLayout stackL = s as CustomCalendarStackLayout;
            Label l = stackL.Children[0] as Label;
            if (selectedLayout != null) { ClearPreviousSelected(selectedLayout); }
            selectedLayout = stackL;
            stackL.BackgroundColor = selectedDateColor;
            l.TextColor = Color.White;
            switch (stackL.dateType)
            {
                case "monthview":
                    selectedDate = stackL.dateTime;
                    break;
                case "yearview":
                    // MonthLayout runs after selectedLayout has been set to the month cell, and
                    // CheckIfValid may then replace it with the day cell that matches
                    // selectedDate.
                    MonthLayout(stackL.DateTimeInfo);
                    break;
            }
        }

        /// <summary>
        /// Pops the navigation modal stack, unlike the two button handlers, which close the popup
        /// through PopupNavigation.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync(false);
        }

        /// <summary>
        /// Closes the popup without raising DateSelected, so no date is reported.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
           

            PopupNavigation.Instance.PopAsync(true);
        }
        /// <summary>
        /// Twelve localized month names, filled in the constructor and indexed by Month - 1 for the
        /// header text.
        /// </summary>
        List<string> monthNames;
        /// <summary>
        /// Reports selectedDate to DateSelected subscribers before closing; the null-conditional
        /// call skips the event when nobody has subscribed.
        /// </summary>
        private void Button_Clicked_1(object sender, EventArgs e)
        {
            DateSelected?.Invoke(this, selectedDate);
            PopupNavigation.Instance.PopAsync(true);
          
        }
    }
}
