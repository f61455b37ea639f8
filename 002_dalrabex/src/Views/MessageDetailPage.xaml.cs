/*
 * Page that hides the Shell navigation bar, binds to its own new MessageDetailViewModel, and
 * passes each appearance on to it.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views
{
	public partial class MessageDetailPage : BaseView
	{
		MessageDetailViewModel _viewModel;

		public MessageDetailPage()
		{
			Shell.SetNavBarIsVisible(this, false);
			InitializeComponent();

			// The field holds the same instance as BindingContext, so OnAppearing calls the view
			// model the page is bound to.
			BindingContext = _viewModel = new MessageDetailViewModel();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			_viewModel.OnAppearing();
		}
	}
}
