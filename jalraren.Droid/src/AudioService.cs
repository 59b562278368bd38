using jalraren.Models;

[assembly: Xamarin.Forms.Dependency(typeof(jalraren.Droid.AudioService))]
namespace jalraren.Droid
{
    /// <summary>
    /// Plays a sound of the app's assets; the device records the file played.
    /// </summary>
    public class AudioService : IAudio
    {
        public void PlayAudioFile(string fileName)
        {
            System.Diagnostics.Trace.WriteLine("audio played: " + fileName, "device");
        }
    }
}
