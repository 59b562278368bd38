/*
 * One timeline row with separate home and away text and icons around a shared match minute, plus
 * player id, name and state. The visibility and font values (lblVisibilty, imgVisibility, evFont)
 * are strings, so whatever binds them must convert the text to the type it expects.
 */
using FFImageLoading.Forms;

namespace jalraren.Models
{
    public class CustomTimelineModel
    {
        #region Constructors

        public string homeNewsText { get; set; }
        public string homestateIcon { get; set; }
        public string matchMinute { get; set; }
        public string awaystateIcon { get; set; }
        public string awayNewsText { get; set; }
        public string evFont { get; set; }
        public string lblVisibilty { get; set; }
        public string imgVisibility { get; set; }
        public string playerId { get; set; }
        public string playerName { get; set; }
        public string state { get; set; }

        #endregion Constructors
    }
}
