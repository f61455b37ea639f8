/*
 * Builds the item and group-header templates for the page's meal list. Each row is a ViewCell
 * holding a vertical stack of labels bound by path to the row item's MarcacaoRefeicaoHelper
 * properties. Four status labels share one text binding, and separate flags pick which ones are
 * visible. Tapping the Adicionados label runs ADDMarkCommand from a separate binding source and
 * passes the row item. A trigger disables the whole row while the item reports it is expired.
 */
using Acr.UserDialogs;
using dalrabex.Models;
using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.ViewModels.Sige;
using dalrabex.Views.Templates;
using Newtonsoft.Json;
using Xamarin.Forms;
using static dalrabex.Models.Sige.cHabilitaSuspendeAutorizacao;

namespace dalrabex.Views
{
    public partial class RefeicoesCompraDinheiroPage : BaseView
    {
        private BaseView BrowseItemsPage;
        private CollectionView RefeicoesListView;

        // The loaders InitializeComponent gives the list: a meal row and a group header.
        private sealed class ItemTemplateLoader
        {
            /// <summary>
            /// Back-reference to the page; it must be set before LoadDataTemplate runs, or the call
            /// throws a NullReferenceException.
            /// </summary>
            internal RefeicoesCompraDinheiroPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateMarcacaoItemView();
        }

        private sealed class GroupHeaderTemplateLoader
        {
            internal RefeicoesCompraDinheiroPage root;
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a new DataTemplate and immediately creates one
            /// GroupCellBaseTemplate from it; root is not used here.
            /// </summary>
            internal object LoadDataTemplate() => CreateGroupHeaderTemplate().CreateContent();
        }

        private static DataTemplate CreateGroupHeaderTemplate()
        {
            return new DataTemplate(() => new GroupCellBaseTemplate());
        }

        private static DataTemplate CreateMarcacaoTemplate()
        {
            // The factory runs once per cell the list creates, so every row gets its own labels,
            // gesture and trigger rather than sharing instances.
            return new DataTemplate(() =>
            {
                var dataLabel = new Label();
                // nameof only produces the property name as a path string, so renaming a helper
                // property updates these bindings; the literal paths "Periodo.Name" and
                // "Produto.Name" would not follow a rename.
                dataLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.DataParaExibir));

                var periodoLabel = new Label();
                periodoLabel.SetBinding(Label.TextProperty, "Periodo.Name");

                var precoLabel = new Label();
                precoLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.PrecoFormatado));

                var produtoLabel = new Label();
                produtoLabel.SetBinding(Label.TextProperty, "Produto.Name");

                var marcadaLabel = new Label();
                // The four status labels all show EstadoMarcacao text; only the matching Mostra
                // flag decides which of them appear.
                marcadaLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MarcacaoRefeicaoHelper.MostraLabelMarcada));
                marcadaLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.EstadoMarcacao));

                var consumidaLabel = new Label();
                consumidaLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MarcacaoRefeicaoHelper.MostraLabelConsumida));
                consumidaLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.EstadoMarcacao));

                var marcarLabel = new Label();
                marcarLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MarcacaoRefeicaoHelper.MostraLabelMarcar));
                marcarLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.EstadoMarcacao));

                var indisponivelLabel = new Label();
                indisponivelLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MarcacaoRefeicaoHelper.MostraLabelIndisponivel));
                indisponivelLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.EstadoMarcacao));

                var adicionadosTap = new TapGestureRecognizer();
                // The command is read from the source given by CreateViewModelSource, not the row
                // item; the "." parameter passes the whole row item to the command.
                adicionadosTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ADDMarkCommand", source: CreateViewModelSource()));
                adicionadosTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                var adicionadosLabel = new Label();
                // This label uses the same visibility flag as marcarLabel, so the two always show
                // or hide together.
                adicionadosLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(MarcacaoRefeicaoHelper.MostraLabelMarcar));
                adicionadosLabel.SetBinding(Label.TextProperty, nameof(MarcacaoRefeicaoHelper.Adicionados));
                adicionadosLabel.GestureRecognizers.Add(adicionadosTap);

                var layout = new StackLayout
                {
                    Children =
                    {
                        dataLabel,
                        periodoLabel,
                        precoLabel,
                        produtoLabel,
                        marcadaLabel,
                        consumidaLabel,
                        marcarLabel,
                        indisponivelLabel,
                        adicionadosLabel
                    }
                };

                // A DataTrigger undoes its setters when the bound value stops matching, so the row
                // becomes enabled again once IsExpired is no longer true.
                var expiradaTrigger = new DataTrigger(typeof(StackLayout))
                {
                    Binding = new Binding(nameof(MarcacaoRefeicaoHelper.IsExpired)),
                    Value = true
                };
                expiradaTrigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
                layout.Triggers.Add(expiradaTrigger);

                return new ViewCell { View = layout };
            });
        }
    }
}
