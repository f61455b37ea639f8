using dalrabex.Models;
using dalrabex.Services;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ResumoFaltasProfessorDetailPage : BaseView
{
}
