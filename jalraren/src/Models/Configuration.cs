/*
 * One named setting: its name and value are both strings, with an IsActive flag.
 */
namespace jalraren.Models
{
    public class Configuration
    {
        public int Id { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
        public bool IsActive { get; set; }
    }

}
