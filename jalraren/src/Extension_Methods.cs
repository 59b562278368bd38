/*
 * Walks up the Xamarin.Forms element tree starting at the element's parent, recursing until it
 * finds an ancestor of type T, and returns null once the root is passed.
 */
using Xamarin.Forms;

namespace jalraren
{
    public static class Extension_Methods
    {
        public static T FindParentPage<T>(this Element element) where T : Element
        {
            var parent = element.Parent;
            if (parent != null)
            {
                switch (parent)
                {
                    case T view:
                        return view;
                    default:
                        return parent.FindParentPage<T>();
                }
            }
            return null;
        }
    }
}
