/*
 * Envelope for a version check. RootVersion wraps a ValueVersion holding the iOS and Android
 * version strings plus a status, a creation date and an active flag, next to ErrorCode,
 * ErrorMessage and ProcessResult.
 */
using System;
using System.Runtime.Versioning;
using System.Diagnostics.Tracing;
using System.Timers;
namespace jalraren.Models
{
    public class CheckVersionModel
    {
        //new version check 
        public class ValueVersion
        {
            public int Id { get; set; }
            /// <summary>
            /// Versions are strings, so comparing them needs parsing. Plain string ordering would
            /// sort "1.10" before "1.9".
            /// </summary>
            public string IosV { get; set; }
            public string AndroidV { get; set; }
            public int Status { get; set; }
            public DateTime CreateDate { get; set; }
            public bool IsActive { get; set; }
        }

        public class RootVersion
        {
            public ValueVersion Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
