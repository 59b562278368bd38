/*
 * One statistic shown for both sides: label, text and colour strings for each side, plus the
 * double values hstatValue and astatValue for the numeric amounts.
 */
namespace jalraren.Models
{
    public class CustomStatisticModel
    {
        public string statName { get; set; }
        public string hstatItem { get; set; }
        public string hstatColor { get; set; }
        public string astatItem { get; set; }
        public string astatColor { get; set; }
        public double hstatValue { get; set; }
        public double astatValue { get; set; }
    }
}
