using Xamarin.Forms;

namespace dalrabex.Views
{
    public class HomePage : BaseView
    {
        public HomePage()
        {
            Title = "Cartão";
        }
    }
}
