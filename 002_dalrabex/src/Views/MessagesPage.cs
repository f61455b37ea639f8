using Xamarin.Forms;

namespace dalrabex.Views
{
    public class MessagesPage : BaseView
    {
        public MessagesPage()
        {
            Title = "Mensagens";
        }
    }
}
