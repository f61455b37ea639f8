/*
 * Builds the list-cell template for evaluation items: each cell shows a subject name above a
 * horizontal row of four grade labels, all bound by property name to an AvaliacoesItem.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.Models;
using dalrabex.Settings;
using System.Net.Http;
using Acr.UserDialogs;
using dalrabex.Repository;
using dalrabex.DB.Model;
using dalrabex.Helpers;

namespace dalrabex.Views
{
	public partial class AvaliacoesPage : BaseView
	{
        private void HandleScroll_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }

        private static DataTemplate CriarTemplateAvaliacao()
        {
            // The lambda runs each time a cell is created, so every row gets its own new labels
            // and no view is shared between rows.
            return new DataTemplate(() =>
            {
                var nomeDisciplina = new Label();
                // The nameof path resolves against the cell's BindingContext and stays correct if
                // the AvaliacoesItem property is renamed.
                nomeDisciplina.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.NomeDisciplina));

                var nota1 = new Label();
                nota1.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota1));

                var nota2 = new Label();
                nota2.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota2));

                var nota3 = new Label();
                nota3.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota3));

                var nota4 = new Label();
                nota4.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota4));

                var notas = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { nota1, nota2, nota3, nota4 }
                };

                // The outer StackLayout uses the default vertical orientation, which places the
                // grade row below the subject name.
                return new ViewCell
                {
                    View = new StackLayout
                    {
                        Children = { nomeDisciplina, notas }
                    }
                };
            });
        }
    }
}
