/*
 * Offers four ways to sign in, each a button that navigates through Shell to a route taken by
 * nameof from a page class. Each of those pages must be registered as a route under its class name
 * for GoToAsync to resolve it.
 */
using Xamarin.Forms;

namespace dalrabex.Views
{
    // The kinds of account the app can add; each opens its login page.
    public class SelectAcountTypePage : BaseView
    {
        public SelectAcountTypePage()
        {
            Title = "Adicionar conta";
            Content = new StackLayout
            {
                Padding = 20,
                Children =
                {
                    new Label { Text = "Como quer entrar?", FontAttributes = FontAttributes.Bold },
                    Option("Email e senha", nameof(NewCardPage)),
                    Option("Número de processo e senha", nameof(NewCardByProcessoPage)),
                    Option("Número de cartão e PIN", nameof(NewCardBySigePage)),
                    Option("Username e password da escola", nameof(NewCardBySigeUserAndPassPage)),
                }
            };
        }

        static Button Option(string text, string route) =>
            new Button { Text = text, Command = new Command(async () => await Shell.Current.GoToAsync(route)) };
    }
}
