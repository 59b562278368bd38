using System.Collections.Generic;

namespace jalraren.Models
{
    /// <summary>
    /// One prize of the prediction game, as listed by GameAwards.
    /// </summary>
    public class ValueAwards
    {
        public string AwardHeader { get; set; }
        public string AwardSubHeader { get; set; }
        public string AwardPicture { get; set; }
        public int Sort { get; set; }
    }

    public class RootAwards
    {
        public List<ValueAwards> Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
