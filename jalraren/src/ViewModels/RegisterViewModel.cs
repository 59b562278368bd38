/*
 * Declares an empty view model with no members, state or base class.
 */
namespace jalraren.ViewModels
{
    public class RegisterViewModel
    {
    }
}
