/*
 * Builds, in code, the visual tree for one absence-record card: a rounded, themed border around a
 * three-column grid, with the bound date on the left and two badges for the day and period counts
 * on the right. LoadDataTemplate creates and returns a new tree on each call, and its labels bind
 * by property name to whatever BindingContext the card receives. Colours are looked up by key
 * through GetResource, and each themed property gets a light and a dark value so it follows the
 * app theme.
 */
namespace dalrabex.Views.Professor
{
    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Internals;
    using Microsoft.Maui.Controls.Xaml;
    using Microsoft.Maui.Controls.Shapes;
    using Microsoft.Maui.Layouts;
    using dalrabex.Models;
    using dalrabex.Models.Base;
    using dalrabex.Models.Pais;
    using dalrabex.Models.Professor;
    using dalrabex.Services.Api.Objects;
    using dalrabex.Services.Api.Requests;
    using dalrabex.Services.Sessao;
    using dalrabex.Views.Base;
    using dalrabex.Views.Parent;
    using dalrabex.Views.Professor;
    using dalrabex.Views.Tutor;
    
    
    public partial class ResumoFaltasProfessorDetailPage : global::dalrabex.Views.Base.BaseView
    {
        private sealed partial class DetalheDoRegistoTemplateLoader
        {
            /// <summary>
            /// Returns the root Border. The bindings set no Source, so DataFalta, Dias and Tempos
            /// are read from the BindingContext the card inherits.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var border = new Border
                {
                    Margin = new Thickness(0d, 0d, 0d, 8d),
                    Padding = new Thickness(16d),
                    StrokeThickness = 1d,
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10d) }
                };
                // When a resource key is absent, GetResource yields null and SetAppTheme receives
                // null for that theme instead of the lookup throwing.
                border.SetAppTheme<object>(VisualElement.BackgroundColorProperty, GetResource("CardLight"), GetResource("CardDark"));
                border.SetAppTheme<object>(Border.StrokeProperty, GetResource("BorderLight"), GetResource("BorderDark"));

                // Column 0 is Star, so it gets the width left after the two Auto columns are sized
                // to their badges.
                var grid = new Grid { ColumnSpacing = 12d };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var dataLayout = new StackLayout { Spacing = 2d };
                Grid.SetColumn(dataLayout, 0);
                // A fixed calendar emoji sits above the bound date in the same vertical stack.
                dataLayout.Children.Add(new Label { Text = "📅", FontSize = 16d });
                var dataFaltaLabel = new Label { FontSize = 15d, FontAttributes = FontAttributes.Bold };
                // The path is built with nameof, so it follows a rename of the property on
                // DetalheDoRegisto. The binding has no converter or format string, so the label
                // shows the value's default text.
                dataFaltaLabel.SetBinding(Label.TextProperty, new Binding(nameof(DetalheDoRegisto.DataFalta)));
                dataLayout.Children.Add(dataFaltaLabel);
                grid.Children.Add(dataLayout);

                var diasBadge = new Border
                {
                    Padding = new Thickness(10d, 6d),
                    StrokeThickness = 0d,
                    VerticalOptions = LayoutOptions.Center,
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8d) }
                };
                Grid.SetColumn(diasBadge, 1);
                diasBadge.SetAppTheme<object>(VisualElement.BackgroundColorProperty, GetResource("GrauIconBackgroundLight"), GetResource("GrauIconBackgroundDark"));
                var diasLayout = new StackLayout { Spacing = 2d };
                var diasTitleLabel = new Label { Text = "Dias", FontSize = 10d, HorizontalOptions = LayoutOptions.Center };
                // Text colours reuse the badge background keys in swapped order (the dark key in
                // the light theme and the light key in the dark theme), so the text contrasts with
                // the badge fill.
                diasTitleLabel.SetAppTheme<object>(Label.TextColorProperty, GetResource("GrauIconBackgroundDark"), GetResource("GrauIconBackgroundLight"));
                diasLayout.Children.Add(diasTitleLabel);
                var diasLabel = new Label { FontSize = 16d, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
                diasLabel.SetBinding(Label.TextProperty, new Binding(nameof(DetalheDoRegisto.Dias)));
                diasLabel.SetAppTheme<object>(Label.TextColorProperty, GetResource("GrauIconBackgroundDark"), GetResource("GrauIconBackgroundLight"));
                diasLayout.Children.Add(diasLabel);
                diasBadge.Content = diasLayout;
                grid.Children.Add(diasBadge);

                var temposBadge = new Border
                {
                    Padding = new Thickness(10d, 6d),
                    StrokeThickness = 0d,
                    VerticalOptions = LayoutOptions.Center,
                    StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8d) }
                };
                Grid.SetColumn(temposBadge, 2);
                // The second badge uses the Success resources for its fill, and its text has its
                // own Success text keys rather than swapped background keys.
                temposBadge.SetAppTheme<object>(VisualElement.BackgroundColorProperty, GetResource("SuccessBackgroundLight"), GetResource("SuccessBackgroundDark"));
                var temposLayout = new StackLayout { Spacing = 2d };
                var temposTitleLabel = new Label { Text = "Tempos", FontSize = 10d, HorizontalOptions = LayoutOptions.Center };
                temposTitleLabel.SetAppTheme<object>(Label.TextColorProperty, GetResource("SuccessTextLight"), GetResource("SuccessTextDark"));
                temposLayout.Children.Add(temposTitleLabel);
                var temposLabel = new Label { FontSize = 16d, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
                temposLabel.SetBinding(Label.TextProperty, new Binding(nameof(DetalheDoRegisto.Tempos)));
                temposLabel.SetAppTheme<object>(Label.TextColorProperty, GetResource("SuccessTextLight"), GetResource("SuccessTextDark"));
                temposLayout.Children.Add(temposLabel);
                temposBadge.Content = temposLayout;
                grid.Children.Add(temposBadge);

                // Each child was given its column with Grid.SetColumn before being added, so the
                // order in which they are added does not decide their placement.
                border.Content = grid;
                return border;
            }

            private static object GetResource(string key)
            {
                // Application.Current is checked first, so the lookup works when no application
                // exists. Only the application's resource dictionary is searched.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                    return value;
                return null;
            }
        }
    }
}
