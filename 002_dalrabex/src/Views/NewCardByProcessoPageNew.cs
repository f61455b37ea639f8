using Microsoft.Maui.Controls;
using System;
using dalrabex.ViewModels;
using dalrabex.Views;

namespace dalrabex.Views;

/// <summary>
/// NewCardByProcessoPageNew - Code-Behind Version
/// Página alternativa para autenticação de estudante com processo e senha
/// </summary>
[QueryProperty(nameof(GUIDCACHE), nameof(GUIDCACHE))]
public class NewCardByProcessoPageNew : BaseLoginPage
{
    private NewCardViewModel? _viewModel;

    /// <summary>
    /// Shell query parameter stored only in the view model. The getter yields null whenever the
    /// view model is absent.
    /// </summary>
    public string? GUIDCACHE
    {
        get => _viewModel?.GUIDCACHE;
        set
        {
            if (_viewModel != null)
                _viewModel.GUIDCACHE = value;
        }
    }

    public NewCardByProcessoPageNew()
    {
        // Configurar título e labels
        PageTitle = "AUTENTICAR";
        SubTitle = "Em caso de desconhecimento de algum dos campos seguintes, contactar a escola.";
        LoginLabel = "Número de processo";
        // Unlike the EESige page, the second credential here is a password, not a PIN.
        PasswordLabel = "Senha";
        LoginPlaceholder = "Digite o número de processo";
        PasswordPlaceholder = "Digite a senha";
        ShowRegisterLink = false;

        // Inicializar ViewModel
        _viewModel = new NewCardViewModel();

        // Bindar comandos
        BindCommands(_viewModel, "Login", "Pass", "CancelCommand", "SaveCommand", null);

        // Bind SchoolEntry para label (read-only)
        SchoolEntry.SetBinding(Entry.TextProperty, "Escola.Name");
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, so the view model's OnAppearing repeats each time the page is
        // shown again.
        _viewModel?.OnAppearing();
    }
}
