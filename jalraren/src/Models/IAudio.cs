/*
 * Platform contract for playing an audio file identified by its file name.
 */
namespace jalraren.Models
{
    public interface IAudio
    {
        void PlayAudioFile(string fileName);
    }
}
