/*
 * Describes each winner by user id, name, successful match count and win count, plus the response
 * envelope carrying a list of winners with error code, message and process result.
 */
using System.Collections.Generic;

namespace jalraren.Models
{
    public class WinnerUserModel
    {
        public class ValueWinner
        {
            public int UserId { get; set; }
            public string UserName { get; set; }
            public int SuccessfulMatchCount { get; set; }
            public int WinCount { get; set; }
        }
        public class RootWinner
        {
            public List<ValueWinner> Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
