using Xamarin.Forms;

namespace dalrabex.Views
{
    public class SettingsPage : BaseView
    {
        public SettingsPage()
        {
            Title = "Definições";
        }
    }
}
