using Xamarin.Forms;

namespace dalrabex.Views
{
    public class SearchQrPage : BaseView
    {
        public SearchQrPage()
        {
            Title = "Ler código";
        }
    }
}
