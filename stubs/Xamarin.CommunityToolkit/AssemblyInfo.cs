// Stand-in for the Xamarin.CommunityToolkit package: the XAML namespace http://xamarin.com/schemas/2020/toolkit
// ("xct:") maps to the namespaces the app's XAML names.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
