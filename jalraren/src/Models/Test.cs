/*
 * Wraps a list of Announcement entries that have no members, so each entry keeps no data;
 * ErrorCode and ErrorMessage here are strings.
 */
using System.Collections.Generic;

namespace jalraren.Models
{
    public class ValueTest
    {
        public List<Announcement> Announcements { get; set; }
    }

    public class Announcement
    {
    }

    public class RootTest
    {
        public ValueTest Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
