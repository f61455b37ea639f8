/*
 * Two buttons navigate through Shell to ContasPage and SelectAcountTypePage, using their class
 * names as routes; the page sets no binding context.
 */
using Xamarin.Forms;

namespace dalrabex.Views
{
    // The settings: the stored accounts and adding one.
    public class SettingsPage : BaseView
    {
        public SettingsPage()
        {
            Title = "Definições";
            Content = new StackLayout
            {
                Padding = 20,
                Children =
                {
                    new Button { Text = "Contas", Command = new Command(async () => await Shell.Current.GoToAsync(nameof(ContasPage))) },
                    new Button { Text = "Adicionar conta", Command = new Command(async () => await Shell.Current.GoToAsync(nameof(SelectAcountTypePage))) },
                }
            };
        }
    }
}
