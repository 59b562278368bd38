/*
 * Line-up display items. CustomTeamFormation holds one player's name, number, position, id and
 * image paths. CustomTeamFormationGrouped is an ObservableCollection of them with a group label
 * and id, so a bound list receives add and remove notifications for each group.
 */
using System.Collections.ObjectModel;
namespace jalraren.Models
{
    public class CustomTeamFormationModel
    {
        #region Constructors
        public class CustomTeamFormation
        {
            public string playerName { get; set; }
            public string number { get; set; }
            public string position { get; set; }
            public string itembgcolorhex { get; set; }
            public string playerId { get; set; }
            public string playerImage { get; set; }
            public string SubImage { get; set; }
            public string CardImage { get; set; }
            public string GoalImage { get; set; }
            public string GoalText { get; set; }

        }


        public class CustomTeamFormationGrouped : ObservableCollection<CustomTeamFormation>
        {
            public string groupText { get; set; }
            public string groupId { get; set; }


        }
        #endregion Constructors
    }
}
