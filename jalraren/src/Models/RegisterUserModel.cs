/*
 * Carries the fields sent to create a user account, all as strings. UserBirthdate is neither
 * parsed nor validated here.
 */
namespace jalraren.Models
{
    public class RegisterUserModel
    {
        public string UserName { get; set; }
        public string UserFullName { get; set; }
        public string UserPassword { get; set; }
        public string UserEmail { get; set; }
        public string UserPhone { get; set; }
        public string UserBirthdate { get; set; }
    }
}
