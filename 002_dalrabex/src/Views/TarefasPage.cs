using dalrabex.ViewModels;

namespace dalrabex.Views
{
    // The tasks to hand in, as the agenda lists them.
    public class TarefasPage : AgendaPage
    {
        public TarefasPage() : base(new TarefasViewModel())
        {
        }
    }
}
