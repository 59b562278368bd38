/*
 * Carries a list of numbered weeks, each with a start and end date, inside the common response
 * envelope. ErrorCode and ErrorMessage are typed object, so any JSON value, including null, binds
 * to them.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class ValueWeeks
    {
        public int WeekNumber { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
    public class RootWeeks
    {
        public List<ValueWeeks> Value { get; set; }
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
