/*
 * Shapes a response envelope whose Value is a list of question-and-answer entries with sort order,
 * creation date and active flag. ShowAnswer is a client-side toggle, and RotationArrow derives
 * from it.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class QuestionsModel
    {
        public class Value
        {
            public int Sort { get; set; }
            public string Question { get; set; }
            public string Answer { get; set; }
            public DateTime CreateDate { get; set; }
            public bool IsActive { get; set; }
            public bool ShowAnswer { get; set; }
            /// <summary>
            /// Computed and read-only: it returns 270 when ShowAnswer is true and 90 otherwise, so
            /// toggling ShowAnswer changes it by 180. No change notification is raised for it.
            /// </summary>
            public int RotationArrow
            {
                get {
                    if (ShowAnswer)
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
