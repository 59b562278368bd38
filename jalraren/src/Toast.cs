/*
 * Platform contract that shows a short message to the user.
 */
namespace jalraren
{
    public interface Toast
    {
        void Show(string message);
    }
}
