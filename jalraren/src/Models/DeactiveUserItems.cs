/*
 * Envelope for a user deactivation record. RootDeactiveUser wraps a Value with the user id, the
 * disable comment, the creation date and an active flag, next to the error fields and
 * ProcessResult.
 */
using System;

namespace jalraren.Models
{
    public class DeactiveUserItems
    {
        public class RootDeactiveUser
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

        /// <summary>
        /// The class is named Value, so the property Value and its type share one name inside
        /// DeactiveUserItems.
        /// </summary>
        public class Value
        {
            public int Id { get; set; }
            public int UserId { get; set; }
            public string UserDisableComment { get; set; }
            public DateTime CreatedDate { get; set; }
            public bool IsActive { get; set; }
        }

    }
}
