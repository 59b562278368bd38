/*
 * Forum message items and their envelope. ForumMessageRoot wraps a ForumMessageValue whose list
 * holds ForumMessage entries, each with its author, match id, time, text and display hints.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class ForumMessage
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }

        public int MatchId { get; set; }
        public DateTime MessageTime { get; set; }
        /// <summary>
        /// Has no setter and is recomputed on every read by passing MessageTime to
        /// Helper.RelativeTimeHelper.Calculate; nothing is cached.
        /// </summary>
        public string MessageRelativeTime
        {
            get
            {
                return Helper.RelativeTimeHelper.Calculate(MessageTime);
            }
        }

        public string Message { get; set; }

        public bool IsActive { get; set; }
        public string ForumMessageBg { get; set; }
        public int Height { get; set; }
    }

    public class ForumMessageValue
    {
        public List<ForumMessage> ForumMessages { get; set; }
    }

    public class ForumMessageRoot
    {
        public ForumMessageValue Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
