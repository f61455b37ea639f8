using Microsoft.Maui.Controls;
using System;
using dalrabex.ViewModels;
using dalrabex.Views;
using Microsoft.Maui.Graphics;

namespace dalrabex.Views;

/// <summary>
/// NewCardByEESigePageNew - Code-Behind Version
/// Página alternativa para autenticação de estudante com processo e PIN
/// </summary>
[QueryProperty(nameof(GUIDCACHE), nameof(GUIDCACHE))]
public class NewCardByEESigePageNew : BaseLoginPage
{
    private NewCardByEESigeViewModel? _viewModel;

    /// <summary>
    /// Shell query parameter with no backing field here, so the value lives only in the view model.
    /// </summary>
    public string? GUIDCACHE
    {
        get => _viewModel?.GUIDCACHE;
        set
        {
            // Assignments made while the view model is null are dropped. The constructor always
            // creates it, so query values applied after construction reach it.
            if (_viewModel != null)
                _viewModel.GUIDCACHE = value;
        }
    }

    public NewCardByEESigePageNew()
    {
        // Configurar título e labels
        PageTitle = "AUTENTICAR";
        SubTitle = "Em caso de desconhecimento de algum dos campos seguintes, contactar a escola.";
        LoginLabel = "Número de processo";
        PasswordLabel = "Pin";
        LoginPlaceholder = "Digite o número do processo";
        PasswordPlaceholder = "Digite o pin";
        ShowRegisterLink = false;

        // Inicializar ViewModel
        _viewModel = new NewCardByEESigeViewModel();

        // Bindar comandos
        BindCommands(_viewModel, "Login", "Pass", "CancelCommand", "SaveCommand", null);

        // Bind SchoolEntry para label (read-only)
        SchoolEntry.SetBinding(Entry.TextProperty, "Escola.Name");
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        _viewModel?.OnAppearing();
    }
}
