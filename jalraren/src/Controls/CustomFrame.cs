/*
 * Adds a shadow colour and an elevation to a Frame, each held in a BindableProperty so bindings
 * and styles can set it; the two CLR properties only pass values through GetValue and SetValue.
 */
using Xamarin.Forms;

namespace jalraren
{
    /// <summary>
    /// A Frame with a shadow colour and an elevation.
    /// </summary>
    public class CustomFrame : Frame
    {
        public static readonly BindableProperty ShadowColorProperty =
            BindableProperty.Create(nameof(ShadowColor), typeof(Color), typeof(CustomFrame), Color.Default);

        /// <summary>
        /// The default is written 0.0 and not 0, because BindableProperty.Create rejects a default
        /// value whose type is not the declared double.
        /// </summary>
        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(nameof(Elevation), typeof(double), typeof(CustomFrame), 0.0);

        public Color ShadowColor
        {
            get { return (Color)GetValue(ShadowColorProperty); }
            set { SetValue(ShadowColorProperty, value); }
        }

        public double Elevation
        {
            get { return (double)GetValue(ElevationProperty); }
            set { SetValue(ElevationProperty, value); }
        }
    }
}
