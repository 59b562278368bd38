/*
 * Registration screen that checks the form, asks the user to confirm their contact details, posts
 * the new user as JSON to a remote endpoint, and opens an email page when the reply carries a
 * value. Each entry's TextChanged handler trims a newly typed character that the shared character
 * pattern rejects. The register handler is the only path that reads the entries; the remaining
 * handlers close the modal, open the privacy page or switch to the login screen.
 */
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using jalraren.Models;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage
    {
        public RegisterPage()
        {
            InitializeComponent();

            Title = jalraren.Resources.AppResources.YENI_UYELIK;
        }
        /// <summary>
        /// Checks run in a fixed order: blank required fields, then email format via
        /// Helper.EmailValid.IsValid, then password length, then a confirmation dialog; any failure
        /// shows an alert and returns before the request is sent. The phone and birthdate entries
        /// are not part of the blank check.
        /// </summary>
        async void btnRegister_Clicked(object sender, EventArgs e)
        {

            if (string.IsNullOrWhiteSpace(dtName.Text) || string.IsNullOrWhiteSpace(dtuserName.Text) || string.IsNullOrWhiteSpace(dtEMail.Text) || string.IsNullOrWhiteSpace(dtPassword.Text))
			{
                await DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.TUM_BILGILER, jalraren.Resources.AppResources.TAMAM, jalraren.Resources.AppResources.VAZGEC);
            }
            else
			{
				if (Helper.EmailValid.IsValid(dtEMail.Text))
				{
                    // Passwords of fewer than six characters stop here, so "abc12" is rejected
                    // while "abc123" goes on to the confirmation dialog.
                    if (dtPassword.Text == null || dtPassword.Text.Length < 6)
                    {
                        await DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.SIFRE_MINIMUM, jalraren.Resources.AppResources.KAPAT);
                        return;
                    }
					else
					{
						string confirmMessage = "Girmiş olduğunuz iletişim bilgileri, tahmin oyununda ödül kazanmanız halinde sizin ile iletişime geçilecek bilgilerdir ve kayıt olduktan sonra bunları değiştirmeniz mümkün değildir." + "\n\n" + jalraren.Resources.AppResources.EPOSTA + ": \n" + dtEMail.Text 
                                        + "\n" + jalraren.Resources.AppResources.TELOFON_NO + " : \n" + dtPhone.Text;     


						// The dialog returns true only for the confirm button, so cancelling
						// leaves the button enabled and sends nothing.
						if (await DisplayAlert(jalraren.Resources.AppResources.UYARI, confirmMessage, jalraren.Resources.AppResources.ONAYLA, jalraren.Resources.AppResources.VAZGEC) == false)
						{
							return;
						}

						// The button is disabled before the request so that further taps cannot
						// send the form again while it is in flight; each failure branch below
						// enables it again.
						btnRegister.IsEnabled = false;

						try
						{
							RegisterUserModel User = new RegisterUserModel()
							{
								UserEmail = dtEMail.Text,
								UserFullName = dtName.Text,
								UserName = dtuserName.Text,
								UserPassword = dtPassword.Text,
								UserPhone = dtPhone.Text,
								UserBirthdate = dtbDay.Text + '/' + dtbMonth.Text + '/' + dtbYead.Text
							};
                            HttpClient client = new HttpClient();
							var url = "https://api.registration-service.example/api/Users/RegisterV2";
							var content = new StringContent(JsonConvert.SerializeObject(User), Encoding.UTF8, "application/json");
                            var userResponse = await client.PostAsync(url, content);

                            // The response body is deserialized whatever the HTTP status code; a
                            // body that does not parse into RootRegister, or any thrown exception,
                            // lands in the catch block below.
                            RegisterResponseModel.RootRegister CurrentUser = JsonConvert.DeserializeObject<RegisterResponseModel.RootRegister>(await userResponse.Content.ReadAsStringAsync());
                            
							btnRegister.IsEnabled = false;
							var email = dtEMail.Text;

							// A non-null Value counts as success and leads to EmailSenderPage with
							// the entered address; the button stays disabled on this path.
							if (CurrentUser.Value != null)
							{
								Navigation.PushAsync(new EmailSenderPage(email));
							}

							// A null Value is treated as a server-side refusal, and ErrorMessage
							// is shown to the user before the button is enabled again.
							if (CurrentUser.Value == null)
							{
								await DisplayAlert(jalraren.Resources.AppResources.HATA, CurrentUser.ErrorMessage.ToString(), jalraren.Resources.AppResources.TAMAM, jalraren.Resources.AppResources.VAZGEC);
								btnRegister.IsEnabled = true;
							}
						}
						catch (Exception)
						{
							await DisplayAlert(jalraren.Resources.AppResources.HATA, jalraren.Resources.AppResources.KONTROL_BILGI, jalraren.Resources.AppResources.TAMAM, jalraren.Resources.AppResources.VAZGEC);
							btnRegister.IsEnabled = true;
						}
					}

				}
				else
				{
					await DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.KONTROL_EPOSTA, jalraren.Resources.AppResources.TAMAM, jalraren.Resources.AppResources.VAZGEC);
				}
			}
		}
        /// <summary>
        /// Both toolbar handlers only close the current modal page.
        /// </summary>
        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void ToolbarItem_Clicked_1(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void btnPolicy_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new PrivacyPolicyPage());
        }

        /// <summary>
        /// The same filter is repeated for every entry. Each pass of the loop overwrites isValid,
        /// so only the last character's match decides the outcome. The pattern accepts one
        /// character from '!' to '~' or one of the listed Turkish letters, and it also accepts a
        /// lone whitespace character.
        /// </summary>
        private void dtuserName_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            // On a failed check, one character is dropped from the end. "abc€" becomes "abc", but
            // in "a€b" the last character 'b' passes and the text is kept. Empty text skips the
            // assignment.
            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        private void dtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        private void dtEMail_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }
      

        private void dtPhone_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        private void dtPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        private void dtbDay_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        private void dtbMonth_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        private void dtbYead_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;

            string txt = e.NewTextValue;

            for (int i = 0; i < txt.Length; i++)
            {
                isValid = Regex.IsMatch(txt[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }

            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = (isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
        }

        /// <summary>
        /// The modal is popped, and a new modal holding LoginPage inside a NavigationPage with a
        /// dark bar is then pushed. Neither call is awaited, so the two navigations are started one
        /// after the other without waiting for either to finish.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            NavigationPage page = new NavigationPage(new LoginPage());
            page.BarBackgroundColor = Color.FromHex("#282828");

            Navigation.PushModalAsync(page);
        }
    }
}
