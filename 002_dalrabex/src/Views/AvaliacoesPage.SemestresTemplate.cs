/*
 * Builds the row template for a list of evaluation items: each item gets a grid showing its
 * discipline name and two grades, and tapping the row sends that item to a command on an ancestor
 * view model.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class AvaliacoesPage : BaseView
    {
        /// <summary>
        /// The factory lambda runs once per realized row, so each row gets its own grid, labels and
        /// gesture recognizer.
        /// </summary>
        private DataTemplate CreateAvaliacaoSemestreItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // The star widths 40/20/20 total 80, so the name takes half the width and each
                // grade a quarter. All three labels sit in the Auto row, and the star-sized second
                // row stays empty.
                var grid = new Grid()
                {
                    Padding = new OnPlatform<Thickness>
                    {
                        iOS = new Thickness(10, 20, 10, 10),
                        Android = new Thickness(10, 10, 10, 10)
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) },
                    }
                };

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The row's binding context is the item itself, so the command is found by walking
                // up to the first ancestor whose binding context is AvaliacoesViewModel.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemTapped", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AvaliacoesViewModel))));
                // The "." path passes the whole bound item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                var nomeLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                nomeLabel.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.NomeDisciplina));
                // Children.Add takes the column first, then the row.
                grid.Children.Add(nomeLabel, 0, 0);

                var nota1Label = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), HorizontalTextAlignment = TextAlignment.Center };
                nota1Label.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota1));
                grid.Children.Add(nota1Label, 1, 0);

                var nota2Label = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), HorizontalTextAlignment = TextAlignment.Center };
                nota2Label.SetBinding(Label.TextProperty, nameof(AvaliacoesItem.Nota2));
                grid.Children.Add(nota2Label, 2, 0);

                return grid;
            });
        }
    }
}
