/*
 * Supplies item views for the page's lists: each nested loader class returns one view by calling
 * CreateContent on a DataTemplate, taken from the page's descriptor row or stack template methods
 * or from the static image and attachment templates. The static members build a new DataTemplate
 * or Binding on every read, so no two callers share one instance.
 */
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
    public partial class RegistoDiarioDetailsPage : BaseView
    {
        private BaseView BrowseItemsPage;
        private CollectionView RegistoDiarioDetailsListView;
        private CollectionView PageView;

        // The loaders InitializeComponent gives its lists: the two descriptor rows, a poster image, a poster attachment.
        private sealed class RegistoIsNotTextoTemplateLoader
        {
            internal RegistoDiarioDetailsPage root;
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a fresh template through CreateDescritorRowTemplate and returns
            /// only its created content.
            /// </summary>
            internal object LoadDataTemplate() => CreateDescritorRowTemplate().CreateContent();
        }

        private sealed class RegistoIsTextoTemplateLoader
        {
            internal RegistoDiarioDetailsPage root;
            internal object[] parentValues;

            /// <summary>
            /// Same as the row loader, but with the stack template from
            /// CreateDescritorStackTemplate.
            /// </summary>
            internal object LoadDataTemplate() => CreateDescritorStackTemplate().CreateContent();
        }

        private sealed class CartazImagensTemplateLoader
        {
            internal RegistoDiarioDetailsPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => ImagemItemTemplate.CreateContent();
        }

        private sealed class CartazAnexosTemplateLoader
        {
            internal RegistoDiarioDetailsPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => AnexoTemplate.CreateContent();
        }

        /// <summary>
        /// Expression-bodied, so every read allocates a new DataTemplate whose factory makes a new
        /// SquareImageTemplate per CreateContent call.
        /// </summary>
        private static DataTemplate ImagemItemTemplate => new DataTemplate(() => new SquareImageTemplate());

        private static DataTemplate AnexoTemplate => new DataTemplate(() => new AnexoItemTemplate());

        /// <summary>
        /// The path comes from nameof, so renaming the Nome property keeps this binding path in
        /// step.
        /// </summary>
        private static Binding DescritorNomeBinding => new Binding(nameof(RegistoDiarioDescritor.Nome));

        private static Binding DescritorAvaliacaoBinding => new Binding(nameof(RegistoDiarioDescritor.Avaliacao));
    }
}
