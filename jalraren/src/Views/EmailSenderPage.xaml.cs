using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailSenderPage : ContentPage
    {
        public EmailSenderPage()
        {
            InitializeComponent();
        }

        public EmailSenderPage(string emailaddress)
        {
            // Title is assigned before InitializeComponent, so a Title set in the page's XAML
            // would replace this value.
            Title = jalraren.Resources.AppResources.KAYIT_TAMAM;
            InitializeComponent();
        }

        void ToolbarItem_Clicked(System.Object sender, System.EventArgs e)
        {
            // Removes the top modal page without awaiting, so the handler returns before the pop
            // completes.
            Navigation.PopModalAsync();
        }
    }
}
