/*
 * Binds the meal list and its pull-to-refresh wrapper to view-model properties by name, so they
 * resolve against the page's current BindingContext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;
using dalrabex.Models.Sige;
using dalrabex.Services.Dialogs;
using dalrabex.Converters;
using ZXing.Net.Mobile.Forms;
using dalrabex.Data;
using System.Net.Http;
using dalrabex.Views.Custom;
using dalrabex.Resources;
using Microcharts;
using Xamarin.Forms.PinchZoomImage;
using dalrabex.Renderers;

namespace dalrabex.Views
{
	public partial class RefeicoesCompraDinheiroPage : BaseView
	{
		private void ApplyBindings()
		{
			RefeicoesListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(RefeicoesCompraDinheiroViewModel.Refeicoes));

			// Refresh bindings apply only when the list's direct parent is a RefreshView;
			// otherwise they are skipped silently.
			if (RefeicoesListView.Parent is RefreshView refreshView)
			{
				refreshView.SetBinding(RefreshView.CommandProperty, nameof(RefeicoesCompraDinheiroViewModel.LoadItemsCommand));
				// TwoWay lets a pull gesture set IsLoading, while the view model clearing it stops
				// the spinner.
				refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(RefeicoesCompraDinheiroViewModel.IsLoading), BindingMode.TwoWay);
			}
		}
	}
}
