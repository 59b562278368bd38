/*
 * Treats a string as a valid email address when System.Net.Mail.MailAddress can parse it.
 */
using System;

namespace jalraren.Helper
{
    public class EmailValid
    {
        public static bool IsValid(string emailaddress)
        {
            try
            {
                // Null input raises ArgumentNullException, which the ArgumentException catch also
                // handles, so null and empty strings return false.
                System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(emailaddress);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
