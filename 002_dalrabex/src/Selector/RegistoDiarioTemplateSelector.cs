using dalrabex.Models;
using Xamarin.Forms;

namespace dalrabex.Selector
{
    // A descriptor whose evaluation is a text gets RegistoIsTexto, one with a short evaluation RegistoIsNotTexto.
    public class RegistoDiarioTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RegistoIsNotTexto { get; set; }
        public DataTemplate RegistoIsTexto { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            => item is RegistoDiarioDescritor descritor && descritor.IsTexto ? RegistoIsTexto : RegistoIsNotTexto;
    }
}
