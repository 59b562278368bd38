/*
 * A display row for match details: an image path, label text and a background colour string.
 */
namespace jalraren.Models
{
    public class CustomMatchDetailModel
    {
        public string imagePath { get; set; }
        public string labelText { get; set; }
        public string itembgcolor { get; set; }

    }

}
