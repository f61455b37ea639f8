using Xamarin.Forms;

namespace dalrabex.Views
{
    public class SelectAcountTypePage : BaseView
    {
        public SelectAcountTypePage()
        {
            Title = "Adicionar conta";
        }
    }
}
