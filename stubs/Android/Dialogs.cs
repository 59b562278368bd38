// Stands for the dialogs Xamarin.Forms opens on Android for DisplayAlert, DisplayActionSheet and DisplayPromptAsync:
// they wait here, newest last, until whoever shows the screen answers them (SetResult on the arguments).
using System.Collections.Generic;

namespace Xamarin.Forms.Platform.Android
{
    public static class Dialogs
    {
        // AlertArguments, ActionSheetArguments or PromptArguments; touched on the main thread only.
        public static readonly List<object> Pending = new List<object>();
    }
}
