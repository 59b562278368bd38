/*
 * Shapes of a betting-programme answer. RootIddaaProg wraps a ValueIddaaProg whose MyArray lists
 * the matches, next to the error fields and a ProcessResult flag. Each match field except Id is a
 * string, so times, ids and odds stay as text.
 */
using System.Collections.Generic;

namespace jalraren.Models.IddaaProgram
{
    /// <summary>
    /// A match of the betting programme with its 1/X/2 odds.
    /// </summary>
    public class MyArrayIddaaProg
    {
        public int Id { get; set; }
        public string LeagueName { get; set; }
        public string HomeName { get; set; }
        public string AwayName { get; set; }
        public string MatchTime { get; set; }
        public string SRadarId { get; set; }
        public string IddaaId { get; set; }
        public string Ms0 { get; set; }
        public string Ms1 { get; set; }
        public string Ms2 { get; set; }
    }

    public class ValueIddaaProg
    {
        public List<MyArrayIddaaProg> MyArray { get; set; }
    }

    public class RootIddaaProg
    {
        public ValueIddaaProg Value { get; set; }
        /// <summary>
        /// ErrorCode and ErrorMessage are typed object, so any value type fits them.
        /// </summary>
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
