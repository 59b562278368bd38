/*
 * Shapes the reply to a registration request: a single user record wrapped in a ProcessResult,
 * ErrorCode and ErrorMessage envelope. The record carries the stored account fields, including
 * password and roles as strings.
 */
using System;

namespace jalraren.Models
{
    public class RegisterResponseModel
    {
        
        public class Value
        {
            public int Id { get; set; }
            public string UserName { get; set; }
            public string UserFullName { get; set; }
            public string UserPassword { get; set; }
            public string UserRoles { get; set; }
            public string UserEmail { get; set; }
            public string UserPhone { get; set; }
            /// <summary>
            /// These are nullable, so an absent or null value stays null instead of becoming
            /// DateTime.MinValue or false.
            /// </summary>
            public DateTime? CreateDate { get; set; }
            public bool? IsActive { get; set; }
        }

        public class RootRegister
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

        
    }
}
