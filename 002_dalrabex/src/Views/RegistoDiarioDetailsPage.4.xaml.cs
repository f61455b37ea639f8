using dalrabex.Extensions;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Utility;
using dalrabex.Views.Popups;
using dalrabex.Views.Templates;

using Acr.UserDialogs;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistoDiarioDetailsPage : BaseView
    {
        /// <summary>
        /// Expression-bodied, so each read builds a new DataTemplate; the factory then creates a
        /// fresh SquareImageTemplate for every image item rather than sharing one view.
        /// </summary>
        private static DataTemplate ImagemItemTemplate => new DataTemplate(() => new SquareImageTemplate());

        private static DataTemplate AnexoTemplate => new DataTemplate(() => new AnexoItemTemplate());

        /// <summary>
        /// Each read returns a new Binding resolved by property name against the descriptor set as
        /// binding context, so renaming Nome or Avaliacao updates these paths.
        /// </summary>
        private static Binding DescritorNomeBinding => new Binding(nameof(RegistoDiarioDescritor.Nome));

        private static Binding DescritorAvaliacaoBinding => new Binding(nameof(RegistoDiarioDescritor.Avaliacao));
    }
}
