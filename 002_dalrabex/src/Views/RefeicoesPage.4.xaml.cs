using dalrabex.Helper;
using dalrabex.Images;
using dalrabex.Models.Sige;
using dalrabex.Utilities;
using dalrabex.ViewModels;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RefeicoesPage : BaseView
    {
    }
}
