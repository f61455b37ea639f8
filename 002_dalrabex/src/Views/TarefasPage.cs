using Xamarin.Forms;

namespace dalrabex.Views
{
    public class TarefasPage : BaseView
    {
        public TarefasPage()
        {
            Title = "Tarefas";
        }
    }
}
