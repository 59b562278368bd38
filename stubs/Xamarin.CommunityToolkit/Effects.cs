// Stand-in for the Xamarin.CommunityToolkit package: the TouchEffect and IconTintColorEffect attached properties.
// They only tune how a touch or an icon is drawn on a device; here each view keeps the values it was given.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    /// <summary>
    /// Each value is only stored: no effect is attached, so a pressed view is not scaled, rotated,
    /// animated or recolored. The toolkit's TouchEffect applies these values when the view is
    /// pressed and released.
    /// </summary>
    public static class TouchEffect
    {
        public static readonly BindableProperty PressedScaleProperty =
            BindableProperty.CreateAttached("PressedScale", typeof(double), typeof(TouchEffect), 1d);

        public static readonly BindableProperty PressedAnimationDurationProperty =
            BindableProperty.CreateAttached("PressedAnimationDuration", typeof(int), typeof(TouchEffect), 0);

        public static readonly BindableProperty NormalAnimationDurationProperty =
            BindableProperty.CreateAttached("NormalAnimationDuration", typeof(int), typeof(TouchEffect), 0);

        public static readonly BindableProperty NormalRotationProperty =
            BindableProperty.CreateAttached("NormalRotation", typeof(double), typeof(TouchEffect), 0d);

        public static readonly BindableProperty PressedRotationProperty =
            BindableProperty.CreateAttached("PressedRotation", typeof(double), typeof(TouchEffect), 0d);

        public static readonly BindableProperty PressedBackgroundColorProperty =
            BindableProperty.CreateAttached("PressedBackgroundColor", typeof(Color), typeof(TouchEffect), Color.Default);

        public static double GetPressedScale(BindableObject bindable) => (double)bindable.GetValue(PressedScaleProperty);

        public static void SetPressedScale(BindableObject bindable, double value) => bindable.SetValue(PressedScaleProperty, value);

        public static int GetPressedAnimationDuration(BindableObject bindable) => (int)bindable.GetValue(PressedAnimationDurationProperty);

        public static void SetPressedAnimationDuration(BindableObject bindable, int value) => bindable.SetValue(PressedAnimationDurationProperty, value);

        public static int GetNormalAnimationDuration(BindableObject bindable) => (int)bindable.GetValue(NormalAnimationDurationProperty);

        public static void SetNormalAnimationDuration(BindableObject bindable, int value) => bindable.SetValue(NormalAnimationDurationProperty, value);

        public static double GetNormalRotation(BindableObject bindable) => (double)bindable.GetValue(NormalRotationProperty);

        public static void SetNormalRotation(BindableObject bindable, double value) => bindable.SetValue(NormalRotationProperty, value);

        public static double GetPressedRotation(BindableObject bindable) => (double)bindable.GetValue(PressedRotationProperty);

        public static void SetPressedRotation(BindableObject bindable, double value) => bindable.SetValue(PressedRotationProperty, value);

        public static Color GetPressedBackgroundColor(BindableObject bindable) => (Color)bindable.GetValue(PressedBackgroundColorProperty);

        public static void SetPressedBackgroundColor(BindableObject bindable, Color value) => bindable.SetValue(PressedBackgroundColorProperty, value);
    }

    /// <summary>
    /// The color is only stored and no icon is tinted, unlike the toolkit, which recolors the
    /// view's image.
    /// </summary>
    public static class IconTintColorEffect
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.CreateAttached("TintColor", typeof(Color), typeof(IconTintColorEffect), Color.Default);

        public static Color GetTintColor(BindableObject bindable) => (Color)bindable.GetValue(TintColorProperty);

        public static void SetTintColor(BindableObject bindable, Color value) => bindable.SetValue(TintColorProperty, value);
    }
}
