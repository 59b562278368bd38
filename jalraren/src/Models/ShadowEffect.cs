/*
 * Requests a platform-registered shadow effect by its id and carries the radius, color and X/Y
 * offsets as plain values for platform code to read.
 */
using Xamarin.Forms;

namespace jalraren.Models
{
    public class ShadowEffect : RoutingEffect
    {
        public float Radius { get; set; }
        public Color Color { get; set; }
        public float DistanceX { get; set; }
        public float DistanceY { get; set; }

        public ShadowEffect() : base("MyCompany.LabelShadowEffect")
        {
        }
    }
}
