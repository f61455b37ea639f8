        /*
         * Shell page that hides its navigation bar, creates one view model as its binding context,
         * and lets that view model react each time the page appears.
         */
        namespace dalrabex.Views {
            
            
            [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
            public partial class InstrumentosDeAvaliacaoPage : BaseView {
                
                private global::dalrabex.ViewModels.InstrumentosDeAvaliacaoViewModel _viewModel;

                public InstrumentosDeAvaliacaoPage() {
                    global::Xamarin.Forms.Shell.SetNavBarIsVisible(this, false);
                    this.InitializeComponent();
                    // The same instance is kept in the field so OnAppearing can reach it without
                    // casting BindingContext.
                    this.BindingContext = _viewModel = new global::dalrabex.ViewModels.InstrumentosDeAvaliacaoViewModel();
                }

                protected override void OnAppearing()
                {
                    base.OnAppearing();
                    // Runs after the base page handling on each appearance.
                    _viewModel.OnAppearing();
                }
            }
        }
