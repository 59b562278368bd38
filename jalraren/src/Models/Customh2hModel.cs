/*
 * Head-to-head display items. Customh2hMatchModel holds one past match's teams, scores, date and
 * result styling. MyArrayGrouped gathers these into an ObservableCollection with a group label and
 * id for grouped list binding.
 */
using System.Drawing;
using FFImageLoading.Forms;
using System.Collections.ObjectModel;

namespace jalraren.Models
{
    public class Customh2hModel
    {
        #region Constructors
        public class Customh2hMatchModel
        {
            public string homeId { get; set; }
            public string awayId { get; set; }
            public string eventId { get; set; }
            public string homeName { get; set; }
            public string awayName { get; set; }
            public string stateHome { get; set; }
            public string stateAway { get; set; }
            public string scoreHome { get; set; }
            public string scoreAway { get; set; }
            /// <summary>
            /// Half-time scores are typed object, unlike the string full-time scores. Check the
            /// runtime type before using them.
            /// </summary>
            public object halftimeHome { get; set; }
            public object halfTimeAway { get; set; }
            public string eventdate { get; set; }
            public string itembgcolorhex { get; set; }
            public string matchResult { get; set; }
            /// <summary>
            /// Color here is System.Drawing.Color, taken from the using directives.
            /// </summary>
            public Color matchResultColor { get; set; }
            /// <summary>
            /// Derived on each read: a null, empty or whitespace-only matchResult gives false, and
            /// any other text gives true. It raises no change notification, so a bound view sees a
            /// new value only when it reads the item again.
            /// </summary>
            public bool matchResultVisible { get { return !string.IsNullOrWhiteSpace(matchResult); } }

            public string resulttext { get; set; }
            public Color resultbackground { get; set; }
        }

        public class MyArrayGrouped : ObservableCollection<Customh2hMatchModel>
        {
            public string groupText { get; set; }
            public string groupId { get; set; }
            public MyArrayGrouped()
            {
            }
        }
        #endregion Constructors
    }
}
