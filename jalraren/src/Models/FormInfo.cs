/*
 * One submitted form: user name, email, selected option, message text, device id and a DateTime
 * date.
 */
using System;

namespace jalraren.Models
{
    public class FormInfo
    {
        public string Username { get; set; }
        public string Email { get; set; }
        public string Selection { get; set; }
        public string Message { get; set; }
        public string DeviceId { get; set; }
        public DateTime date { get; set; }
    }
}
