/*
 * Envelope around a user account record. RootForget wraps a ValueForget holding the account's id,
 * user name, full name, password, roles, email, phone, creation date and active flag, next to
 * ErrorCode, ErrorMessage and ProcessResult.
 */
using System;

namespace jalraren.Models
{
    public class ForgetPasswordModel
    {
        public class ValueForget
        {
            public int Id { get; set; }
            public string UserName { get; set; }
            public string UserFullName { get; set; }
            public string UserPassword { get; set; }
            /// <summary>
            /// UserRoles is a single string, not a list.
            /// </summary>
            public string UserRoles { get; set; }
            public string UserEmail { get; set; }
            public string UserPhone { get; set; }
            public DateTime CreateDate { get; set; }
            public bool IsActive { get; set; }
        }

        public class RootForget
        {
            public ValueForget Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
