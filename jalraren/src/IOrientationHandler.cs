/*
 * Platform contract for forcing the screen into landscape or portrait orientation.
 */
namespace jalraren
{
    public interface IOrientationHandler
    {
        void ForceLandscape();
        void ForcePortrait();
    }
}
