/*
 * Builds the teacher's attendance screen from two parts: a row template and a group of four status
 * radio buttons. Each row shows a student's photo, name, identifier and seven two-way bound
 * absence checkboxes. Checking a radio button turns the choice into a FaltaStatusEnum value for
 * the student held in _alunoAtualSelecionado. That value goes to
 * StrategyJustificativas.SolicitarGuardaDeStatus along with a callback. The callback writes the
 * confirmed status back into the student's boolean flags, which the row checkboxes show, and then
 * calls MudarAbaHistorico on the view model.
 */
using CommunityToolkit.Mvvm.Messaging;
using dalrabex.Models.Professor;
using dalrabex.ViewModels.Professor;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace dalrabex.Views.Professor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MarcarFaltaPage : BaseView
{
    public MarcarFaltaPage()
    {
        InitializeComponent();

        this.MostrarMenu = true;
        this.MostrarRodape = true;

        // Assigning through the indexer replaces any resource with this key that
        // InitializeComponent may have loaded from XAML.
        Resources["FaltaAlunoTemplate"] = CriarTemplateFaltaAluno();

        // --- LÓGICA DOS 4 RADIO BUTTONS ---
        var rbP = new RadioButton { Content = "Presente", GroupName = "FaltaGroup", IsChecked = true, FontSize = 11, Margin = new Thickness(0) };
        // The handler is attached after the initializer sets IsChecked, so Presente starting
        // checked triggers no update. The IsChecked test matters because CheckedChanged also fires
        // on the button that gets unchecked in FaltaGroup, which would otherwise cause a second
        // update. Presente passes "P" in the ftpc slot, which the switch ignores, so it ends in
        // the default P status.
        rbP.CheckedChanged += (s, e) => { if (rbP.IsChecked) AtualizarFalta(null, null, null, null, "P"); };

        var rbFi = new RadioButton { Content = "Falta Inj.", GroupName = "FaltaGroup", FontSize = 11, Margin = new Thickness(0) };
        rbFi.CheckedChanged += (s, e) => { if (rbFi.IsChecked) AtualizarFalta("FI", null, null, null, null); };

        var rbFm = new RadioButton { Content = "Falta Méd.", GroupName = "FaltaGroup", FontSize = 11, Margin = new Thickness(0) };
        rbFm.CheckedChanged += (s, e) => { if (rbFm.IsChecked) AtualizarFalta(null, "FM", null, null, null); };

        var rbPP = new RadioButton { Content = "Presença Parcial", GroupName = "FaltaGroup", FontSize = 11, Margin = new Thickness(0) };
        rbPP.CheckedChanged += (s, e) => { if (rbPP.IsChecked) AtualizarFalta(null, null, "PP", null, null); };

        // The order of these Add calls sets the top-to-bottom order of the options in
        // RadioContainer.
        RadioContainer.Add(rbP);
        RadioContainer.Add(rbFi);
        RadioContainer.Add(rbFm);
        RadioContainer.Add(rbPP);
    }

    // Variáveis Auxiliares só para a TELA
    private object _alunoAtualSelecionado = null;

    // Modelo visual de cada aluno na lista de faltas
    private static DataTemplate CriarTemplateFaltaAluno()
    {
        // The factory runs once per list item, so each row gets its own controls, bound to that
        // item's FaltaAlunoInovar.
        return new DataTemplate(() =>
        {
            var linha = new Grid
            {
                Padding = new Thickness(5),
                ColumnSpacing = 8,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            // While the item's IsDisabled is true, the whole row is drawn at half opacity; the
            // trigger undoes this when the value turns false.
            var desativado = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding(nameof(FaltaAlunoInovar.IsDisabled)),
                Value = true
            };
            desativado.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 });
            linha.Triggers.Add(desativado);

            var foto = new Image { WidthRequest = 40, HeightRequest = 40, Aspect = Aspect.AspectFill };
            foto.SetBinding(Image.SourceProperty, nameof(FaltaAlunoInovar.FotoAlunoImage));

            // This grey box shares cell (0,0) with the photo and is added after it, so it lies on
            // top as a shade shown only for disabled students.
            var bloqueio = new BoxView { Color = Colors.Gray, Opacity = 0.4, WidthRequest = 40, HeightRequest = 40 };
            bloqueio.SetBinding(VisualElement.IsVisibleProperty, nameof(FaltaAlunoInovar.IsDisabled));

            var nome = new Label { FontSize = 13, FontAttributes = FontAttributes.Bold };
            nome.SetBinding(Label.TextProperty, nameof(FaltaAlunoInovar.NomeReduzido));

            var identificador = new Label { FontSize = 11 };
            identificador.SetBinding(Label.TextProperty, nameof(FaltaAlunoInovar.IdentificadorVisual));

            var textos = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center };
            textos.Add(nome);
            textos.Add(identificador);

            var marcacoes = new HorizontalStackLayout { Spacing = 2, VerticalOptions = LayoutOptions.Center };
            var tipos = new[]
            {
                nameof(FaltaAlunoInovar.FI),
                nameof(FaltaAlunoInovar.FM),
                nameof(FaltaAlunoInovar.FD),
                nameof(FaltaAlunoInovar.FJ),
                nameof(FaltaAlunoInovar.FP),
                nameof(FaltaAlunoInovar.FTPC),
                nameof(FaltaAlunoInovar.PP)
            };
            foreach (var tipo in tipos)
            {
                var marca = new CheckBox();
                // TwoWay lets ticking a box write straight into the property named by tipo. The
                // same nameof string is used as the caption under the box.
                marca.SetBinding(CheckBox.IsCheckedProperty, new Binding(tipo, BindingMode.TwoWay));

                var coluna = new VerticalStackLayout();
                coluna.Add(marca);
                coluna.Add(new Label { Text = tipo, FontSize = 10, HorizontalOptions = LayoutOptions.Center });
                marcacoes.Add(coluna);
            }

            linha.Add(foto, 0, 0);
            linha.Add(bloqueio, 0, 0);
            linha.Add(textos, 1, 0);
            linha.Add(marcacoes, 2, 0);
            return linha;
        });
    }

    private void AtualizarFalta(string fi, string fm, string pp, string fd, string ftpc)
    {
        // Nothing happens while _alunoAtualSelecionado holds no FaltaAlunoInovar, including its
        // initial null.
        if (_alunoAtualSelecionado is FaltaAlunoInovar aluno)
        {
            dalrabex.Models.Enums.FaltaStatusEnum statusTela;
            // Only fi, fm and pp are matched; fd and ftpc never affect the result. For example,
            // (null, "FM", null) gives FM, and Presente's (null, null, null) falls to P.
            switch (fi, fm, pp)
            {
                case ("FI", null, null): statusTela = dalrabex.Models.Enums.FaltaStatusEnum.FI; break;
                case (null, "FM", null): statusTela = dalrabex.Models.Enums.FaltaStatusEnum.FM; break;
                case (null, null, "PP"): statusTela = dalrabex.Models.Enums.FaltaStatusEnum.PP; break;
                default: statusTela = dalrabex.Models.Enums.FaltaStatusEnum.P; break;
            }

            // The student's flags change only inside this callback and use the status it receives,
            // which may differ from statusTela.
            StrategyJustificativas.SolicitarGuardaDeStatus(aluno.IdMatricula, statusTela, (novoStatusConfirmado) =>
            {
                // Atraca o boolean na árvore de dados oficial do Aluno:
                aluno.FI = (novoStatusConfirmado == dalrabex.Models.Enums.FaltaStatusEnum.FI);
                // Among these five flags, only the one matching the confirmed status becomes true.
                // For example, FM sets FM to true and FI, PP, FD and FTPC to false, while FJ and
                // FP keep their values; P clears all five.
                aluno.FM = (novoStatusConfirmado == dalrabex.Models.Enums.FaltaStatusEnum.FM);
                aluno.PP = (novoStatusConfirmado == dalrabex.Models.Enums.FaltaStatusEnum.PP);
                aluno.FD = (novoStatusConfirmado == dalrabex.Models.Enums.FaltaStatusEnum.FD);
                // The next call casts BindingContext directly, so it must be a
                // MarcarFaltaViewModel, or an InvalidCastException is thrown.
                aluno.FTPC = (novoStatusConfirmado == dalrabex.Models.Enums.FaltaStatusEnum.FTPC);

                ((MarcarFaltaViewModel)this.BindingContext).MudarAbaHistorico(null);
            });
        }
    }
}
