using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Selector
{
    // A grade row for a year of two terms (semesters) gets Semestres, any other year Periodos.
    public class LinhaAvaliacoesDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Periodos { get; set; }
        public DataTemplate Semestres { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            => (container?.BindingContext as AvaliacoesViewModel)?.Periodos?.Count == 2 ? Semestres : Periodos;
    }
}
