using System;
using Xamarin.Forms;

namespace jalraren.Models
{
    /// <summary>
    /// Settings a page hands to DatePickerPopup. Callers set only Parent and ShowBy, so the
    /// colours and fill type keep these defaults.
    /// </summary>
    public class CalendarGlobalData
    {
        public enum ViewType { MonthView, YearView }

        public object Parent { get; set; }
        public ViewType ShowBy { get; set; } = ViewType.MonthView;
        public Color SelectedDateColor { get; set; } = Color.Goldenrod;
        public Color DisabledColor { get; set; } = Color.LightGray;
        public Color OldMonthDatesColor { get; set; } = Color.White;
        public Color ActivatedColor { get; set; } = Color.White;
        public Color TextColor { get; set; } = Color.Black;
        // "fillbox" restores the previously selected cell's colours; "circle" leaves them.
        public string SelectedFillType { get; set; } = "fillbox";
        public string BorderType { get; set; } = "none";
        public string DateFormat { get; set; } = "dd.MM.yyyy";
        public DateTime CalendarUI_DT { get; set; } = DateTime.Now;
    }
}
