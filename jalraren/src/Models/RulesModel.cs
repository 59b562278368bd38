/*
 * Shapes a response envelope whose Value is a list of rules, each with a name, detail text, sort
 * order, creation date and active flag. ShowDetail is a client-side toggle, and RotationArrow
 * derives from it.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class RulesModel
    {
        public class Value
        {
            public string RuleName { get; set; }
            public string RuleDetail { get; set; }
            public int Sort { get; set; }
            public DateTime CreateDate { get; set; }
            public bool IsActive { get; set; }
            public bool ShowDetail { get; set; }
            /// <summary>
            /// Read-only: it returns 270 while ShowDetail is true and 90 otherwise, a difference of
            /// 180 each time ShowDetail flips. No change notification is raised for it.
            /// </summary>
            public int RotationArrow
            {
                get {
                    if (ShowDetail)
                    {
                        return 270;
                    }
                    else
                    {
                        return 90;
                    }
                }
            }
        }

        public class Root
        {
            public List<Value> Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
