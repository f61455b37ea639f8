/*
 * Builds a page that hides its Shell navigation bar and binds itself to a new
 * MessagesProfessorViewModel, also kept in a field.
 */
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class MessagesProfessorPage : BaseView
{
	MessagesProfessorViewModel _viewModel;
	public MessagesProfessorPage()
	{
		Shell.SetNavBarIsVisible(this, false);
		InitializeComponent();
		BindingContext = _viewModel = new MessagesProfessorViewModel();
	}

	/// <summary>
	/// Only defers to the base page's appearing behaviour.
	/// </summary>
	protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
