/*
 * Holds the season probability answer and the rows a page shows from it. RootEstimate wraps
 * ValueEstimate, whose SportEventProbabilities pair each SportEvent (id, start time, competitors,
 * stage, round and groups) with its Markets, and each market's Outcomes carry the percentages.
 * EstimateUI is one flattened row with numeric bar lengths beside their display texts, and
 * EstimateGroup collects the rows of one round under a title.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using jalraren.Resources;

namespace jalraren.Models
{
    /// <summary>
    /// The pieces of a season probability answer (SeasonProbability): each match with its
    /// outcome probabilities, Outcomes[0] home, [1] away, [2] draw, in percent.
    /// </summary>
    public class EstimateModel
    {
        public class Competitor
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }

        public class Stage
        {
            public int Order { get; set; }
        }

        public class Round
        {
            public int Number { get; set; }
        }

        public class Group
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }

        public class SportEventContext
        {
            public Stage Stage { get; set; }
            public Round Round { get; set; }
            /// <summary>
            /// Groups is a list, so one match can belong to several groups or to none.
            /// </summary>
            public List<Group> Groups { get; set; }
        }

        public class SportEvent
        {
            public string Id { get; set; }
            public DateTime StartTime { get; set; }
            public List<Competitor> Competitors { get; set; }
            public SportEventContext SportEventContext { get; set; }
        }

        public class Outcome
        {
            /// <summary>
            /// Probability is a percentage held as a double, for example 45.5, not a fraction such
            /// as 0.455.
            /// </summary>
            public double Probability { get; set; }
        }

        public class Market
        {
            public List<Outcome> Outcomes { get; set; }
        }
    }

    public class SportEventProbability
    {
        public EstimateModel.SportEvent SportEvent { get; set; }
        public List<EstimateModel.Market> Markets { get; set; }
    }

    public class ValueEstimate
    {
        public List<SportEventProbability> SportEventProbabilities { get; set; }
    }

    public class RootEstimate
    {
        public ValueEstimate Value { get; set; }
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }

    /// <summary>
    /// A prediction row: the teams, the three bar lengths and their texts.
    /// </summary>
    public class EstimateUI
    {
        public string EventId { get; set; }
        public string HomeName { get; set; }
        public string AwayName { get; set; }
        public string Time { get; set; }
        public int Round { get; set; }
        /// <summary>
        /// The three doubles size the bars; the T-suffixed strings beside them are set separately,
        /// so changing one value does not update its text.
        /// </summary>
        public double HomeEstimate { get; set; }
        public double AwayEstimate { get; set; }
        public double DrawEstimate { get; set; }
        public string HomeEstimateT { get; set; }
        public string AwayEstimateT { get; set; }
        public string DrawEstimateT { get; set; }
    }

    /// <summary>
    /// The prediction rows of one round.
    /// </summary>
    public class EstimateGroup : ObservableCollection<EstimateUI>
    {
        /// <summary>
        /// Round is a plain property with no change notice, unlike the collection's items, so it is
        /// set before the group is shown.
        /// </summary>
        public int Round { get; set; }

        /// <summary>
        /// For Round 3 the title reads "3. " followed by the localized week word from AppResources,
        /// in the current UI language.
        /// </summary>
        public string RoundName => Round + ". " + AppResources.HAFTA;
    }
}
