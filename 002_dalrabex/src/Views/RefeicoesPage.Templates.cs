/*
 * Supplies factories for the page's item and group-header templates, and passes the page's
 * appearing event on to its view model.
 */
using dalrabex.Helper;
using dalrabex.Images;
using dalrabex.Models.Sige;
using dalrabex.Utilities;
using dalrabex.ViewModels;
using dalrabex.Views.Templates;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class RefeicoesPage : BaseView
    {
        private RefeicoesViewModel vm;
        private BaseView BrowseItemsPage;

        private object LoadItemTemplate() => CreateMarcacaoItemView();

        /// <summary>
        /// Each call creates a new header instance.
        /// </summary>
        private object LoadGroupHeaderTemplate() => new GroupCellBaseTemplate();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler has finished.
            vm.OnAppearing();
        }
    }
}
