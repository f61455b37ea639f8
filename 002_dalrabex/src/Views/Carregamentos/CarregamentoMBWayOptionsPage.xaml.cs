/*
 * Builds the page's XAML layout and binds it to a new view model created for each page instance.
 */
using dalrabex.ViewModels.Carregamentos;

namespace dalrabex.Views.Carregamentos;

public partial class CarregamentoMBWayOptionsPage : BaseView
{
   CarregamentoMBWayOptionsViewModel _viewModel;

   public CarregamentoMBWayOptionsPage()
   {
      InitializeComponent();
      // The field and the binding context hold the same instance, so the code and the XAML
      // bindings share its state.
      BindingContext = _viewModel = new CarregamentoMBWayOptionsViewModel();
   }

   protected override void OnAppearing()
   {
      base.OnAppearing();
   }
}
