// Stand-in for the Xamarin.FFImageLoading.Forms package: CachedImage, an image view with a download cache.
// Off a device it is an Image (Source, Aspect) that the device shows by its source; CachedImageRenderer.Init is
// the Android start MainActivity calls, with nothing to set up here.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool enableFastRenderer)
        {
        }
    }
}
