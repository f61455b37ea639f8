using Xamarin.Forms;

using dalrabex.Models;


namespace dalrabex.Views
{
    public partial class AvaliacoesPage : BaseView
    {
        /// <summary>
        /// Template runs per item; nameof keeps bindings matched to AvaliacoesItem properties.
        /// </summary>
        void 
         InitializeComponent() {
            var avaliacoes = new CollectionView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var nomeDisciplina = new Label();
                    nomeDisciplina.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.NomeDisciplina));
                    var nota1 = new Label();
                    nota1.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota1));
                    var nota2 = new Label();
                    nota2.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota2));
                    return new StackLayout
                    {
                        Children = { nomeDisciplina, nota1, nota2 }
                    };
                })
            };
            Content = avaliacoes;
        }
    }
}
