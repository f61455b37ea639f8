using Xamarin.Forms;

namespace dalrabex.Views
{
    public class AgendaPage : BaseView
    {
        public AgendaPage()
        {
            Title = "Agenda";
        }
    }
}
