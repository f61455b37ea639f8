using Xamarin.Forms;

namespace dalrabex.Views
{
    public class CustomScanPage : BaseView
    {
        public CustomScanPage()
        {
            Title = "Ler código";
        }
    }
}
