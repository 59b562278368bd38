/*
 * Envelope for a list of fun facts. RootFunFact wraps a ValueFunFact with generated_at and a list
 * of Fact statements, next to the error fields and ProcessResult. Every property is pinned to its
 * JSON key by attribute, so the C# names can change without changing the keys that are read.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class FunFactModel
    {

        public class Fact
        {
            [JsonProperty("statement")]
            public string Statement { get; set; }
        }

        public class ValueFunFact
        {
            [JsonProperty("generated_at")]
            public DateTime GeneratedAt { get; set; }

            [JsonProperty("facts")]
            public List<Fact> Facts { get; set; }
        }

        public class RootFunFact
        {
            [JsonProperty("Value")]
            public ValueFunFact Value { get; set; }

            /// <summary>
            /// ErrorCode and ErrorMessage are typed object here, unlike the string fields in the
            /// other envelopes. Callers must convert them before treating them as text.
            /// </summary>
            [JsonProperty("ErrorCode")]
            public object ErrorCode { get; set; }

            [JsonProperty("ErrorMessage")]
            public object ErrorMessage { get; set; }

            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }

    }
}
