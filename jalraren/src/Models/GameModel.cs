using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace jalraren.Models.GameModel
{
    /// <summary>
    /// One of a user's games (a coupon of predictions), as listed by Game/GetUserGames and the
    /// winners' game lists. GameType 1 is a played game, 2 a saved one; Status 1 pending, 2 won,
    /// 3 lost, 4 cancelled.
    /// </summary>
    public class GamesResponse
    {
        public int UserGameId { get; set; }
        public string GameName { get; set; }
        public byte GameType { get; set; }
        public int Status { get; set; }
        public DateTime GameDate { get; set; }
        public int MatchCount { get; set; }
        public int EndedMatchCount { get; set; }

        public string GameDateTxt => GameDate.ToString("dd/MM/yyyy HH:mm");

        /// <summary>
        /// The legend colours of the games pages: grey pending, green won, red lost, orange
        /// cancelled.
        /// </summary>
        public Color StatusBG
        {
            get
            {
                switch (Status)
                {
                    case 2:
                        return Color.FromHex("#039200");
                    case 3:
                        return Color.FromHex("#AB0000");
                    case 4:
                        return Color.FromHex("#FFA800");
                    default:
                        return Color.FromHex("#666666");
                }
            }
        }

        /// <summary>
        /// Ended matches over all matches of the game, e.g. "3/10".
        /// </summary>
        public string EndedTotal => EndedMatchCount + "/" + MatchCount;
    }

    public class RootGames
    {
        public List<GamesResponse> Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }

    /// <summary>
    /// One match of a game with the user's pick. Choice and Result use the bulletin's codes: 1 home,
    /// 0 draw, 2 away; Result is null until the match ends. Status as in GamesResponse.
    /// </summary>
    public class GameResponseMatches
    {
        public int MatchId { get; set; }
        public string MatchName { get; set; }
        public DateTime MatchDate { get; set; }
        public int Choice { get; set; }
        public int? Result { get; set; }
        public int Status { get; set; }

        public string Date => MatchDate.ToString("dd/MM HH:mm");
        public string ChoiceText => Choice == 0 ? "X" : Choice.ToString();
        public string ResultText => Result == null ? "-" : (Result == 0 ? "X" : Result.ToString());

        public Color bgcolor
        {
            get
            {
                switch (Status)
                {
                    case 2:
                        return Color.FromHex("#039200");
                    case 3:
                        return Color.FromHex("#AB0000");
                    case 4:
                        return Color.FromHex("#FFA800");
                    default:
                        return Color.FromHex("#666666");
                }
            }
        }
    }

    public class RootMatches
    {
        public List<GameResponseMatches> Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }

    /// <summary>
    /// A match of this week's bulletin (Game/GetBulletinMatches). Sort and bgcolor are set by the
    /// game page.
    /// </summary>
    public class GameMatches
    {
        public int Id { get; set; }
        public string EventId { get; set; }
        public string MatchName { get; set; }
        public DateTime MatchDate { get; set; }
        public string TimeText => MatchDate.ToString("dd/MM HH:mm");
        public int Sort { get; set; }
        public string bgcolor { get; set; }
    }

    /// <summary>
    /// The bulletin, and the answer of Game/PlayGame (ProcessResult, ErrorMessage).
    /// </summary>
    public class RootGameMatches
    {
        public List<GameMatches> Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }

    /// <summary>
    /// The body of Game/PlayGame: GameType 1 plays the picks (one coin), 2 saves them; GameId names
    /// a saved game being played.
    /// </summary>
    public class GameRequest
    {
        public int GameId { get; set; }
        public string GameName { get; set; }
        public int GameType { get; set; }
        public int UserId { get; set; }
        public List<GameRequestMatch> Matches { get; set; }
    }

    public class GameRequestMatch
    {
        public int MatchId { get; set; }
        public int Choice { get; set; }
        public DateTime MatchDate { get; set; }
    }
}
