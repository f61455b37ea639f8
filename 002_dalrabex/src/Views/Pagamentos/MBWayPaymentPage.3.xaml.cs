using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StringFormatter = dalrabex.Tools.StringFormatter;

namespace dalrabex.Views.Pagamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MBWayPaymentPage : BaseView
    {
    }
}
