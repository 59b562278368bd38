/*
 * Holds a user account record, and RootMyInformation wraps it in the response envelope with string
 * error fields and a ProcessResult flag.
 */
using System;

namespace jalraren.Models
{
    public class MyInformationModel
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string UserFullName { get; set; }
        public string UserPassword { get; set; }
        public string UserRoles { get; set; }
        public string UserEmail { get; set; }
        public string UserPhone { get; set; }
        /// <summary>
        /// CreateDate and IsActive are nullable, so a missing value stays null rather than becoming
        /// a default.
        /// </summary>
        public DateTime? CreateDate { get; set; }
        public bool? IsActive { get; set; }
        public string TeamId { get; set; }
        public bool VerifyEmail { get; set; }
    }

    public class RootMyInformation
    {
        public MyInformationModel Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
