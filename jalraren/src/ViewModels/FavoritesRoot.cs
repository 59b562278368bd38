using System;
using System.Collections.Generic;

namespace jalraren.ViewModels
{
    /// <summary>
    /// One favourite match of a device, with its notification choices: the body of
    /// Favorites/New and an item of the Favorites/{deviceId} answer.
    /// </summary>
    public class NotificationModel
    {
        public string EventId { get; set; }
        public string UUID { get; set; }
        public string Platform { get; set; }
        public DateTime date { get; set; }
        public DateTime UpdateDate { get; set; }
        public bool Goal { get; set; }
        public bool Red { get; set; }
        public bool VAR { get; set; }
        public bool OneOver { get; set; }
        public bool Over { get; set; }
        public bool FiveCorner { get; set; }
        public bool EightCorner { get; set; }
        public bool HTOver { get; set; }
        public bool HomeOver { get; set; }
        public bool AwayOver { get; set; }
        public bool GoalY { get; set; }
    }

    public class FavoritesValue
    {
        public List<NotificationModel> MyFavorites { get; set; }
    }

    /// <summary>
    /// The answer of Favorites/{deviceId}.
    /// </summary>
    public class FavoritesRoot
    {
        public FavoritesValue Value { get; set; }
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
