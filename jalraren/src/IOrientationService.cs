/*
 * Platform contract for switching the screen orientation to landscape or portrait.
 */
namespace jalraren
{
    public interface IOrientationService
    {
        void Landscape();
        void Portail();
    }
}
