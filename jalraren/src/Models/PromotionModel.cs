/*
 * Shapes a response envelope whose Value is a list of named entries, each with a file path and a
 * Sort integer. ErrorCode and ErrorMessage are untyped objects, and the outer class is internal.
 */
using System.Collections.Generic;

namespace jalraren.Models
{
    class PromotionModel
    {
        public class Value
        {
            public string Name { get; set; }
            public string FilePath { get; set; }
            public int Sort { get; set; }
        }

        public class Root
        {
            public List<Value> Value { get; set; }
            public object ErrorCode { get; set; }
            public object ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
