using Xamarin.Forms;

namespace dalrabex.Views
{
    public class BarcodePage : BaseView
    {
        public BarcodePage()
        {
            Title = "Usar cartão";
        }
    }
}
