/*
 * Builds in code the item template for a card list where each card shows a circular image, two
 * text lines and a row of small coloured badges, all bound to properties of the item.
 * CreateFaltaAlunoTemplate hands CreateFaltaAlunoCard to a DataTemplate as a factory, so every
 * item gets a fresh visual tree. A tap on a card sends the item to a command found on an
 * ancestor's MarcarFaltaViewModel binding context. Colours come from FindResource, which looks in
 * page resources and then in application resources, and most of them switch between a light and a
 * dark value.
 */
using FFImageLoading.Maui;
using FFImageLoading.Transformations;
using dalrabex.ViewModels.Professor;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;

namespace dalrabex.Views.Professor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MarcarFaltaPage : BaseView
{
    /// <summary>
    /// The factory is called once for each item the template builds, so no view instance is shared
    /// between cards.
    /// </summary>
    private DataTemplate CreateFaltaAlunoTemplate() => new DataTemplate(CreateFaltaAlunoCard);

    private object CreateFaltaAlunoCard()
    {
        var root = new ContentView();
        // Each card gets its own name scope, so the name "CardBorder" is registered once per card
        // and does not clash with other cards or with the page.
        var nameScope = new NameScope();
        NameScope.SetNameScope(root, nameScope);

        var outerGrid = new Grid();
        outerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

        var cardBorder = new Border
        {
            StyleId = "CardBorder",
            StrokeThickness = 2,
            Padding = new Thickness(4),
            Margin = new Thickness(1),
            HeightRequest = 180,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) }
        };
        ((INameScope)nameScope).RegisterName("CardBorder", cardBorder);
        // If either key is missing, FindResource returns null, and that theme then gets a null
        // stroke.
        cardBorder.SetAppTheme<object>(Border.StrokeProperty, FindResource("SeparatorColorLight"), FindResource("SeparatorColorDark"));
        cardBorder.SetAppTheme<object>(VisualElement.BackgroundColorProperty, Colors.White, FindResource("CardDark"));
        // While the bound IsDisabled matches "True", the whole card, badges included, drops to 30%
        // opacity. It returns to full opacity when the value no longer matches.
        cardBorder.Triggers.Add(new DataTrigger(typeof(Border))
        {
            Binding = new Binding("IsDisabled"),
            Value = "True",
            Setters = { new Setter { Property = VisualElement.OpacityProperty, Value = 0.3 } }
        });

        var contentGrid = new Grid { RowSpacing = 4 };
        // Star weights 5 : 2 : 1.5 : 0.5 : 1.5 add up to 10.5, so the image row takes 5/10.5,
        // about 48% of the height left over. Row 3 holds no child and only leaves a gap above the
        // badges.
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.5, GridUnitType.Star) });
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) });
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.5, GridUnitType.Star) });

        var tap = new TapGestureRecognizer();
        // FindAncestorBindingContext walks up the visual tree to the first ancestor whose
        // BindingContext is a MarcarFaltaViewModel. The command therefore comes from that view
        // model, while the "." parameter below passes the card's own item.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemTappedCommand",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(MarcarFaltaViewModel))));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        // The recognizer sits on the content grid, so a tap anywhere inside the card, including on
        // the badges, runs the command.
        contentGrid.GestureRecognizers.Add(tap);

        var photoGrid = new Grid { Margin = new Thickness(0, 4, 0, 0) };
        Grid.SetRow(photoGrid, 0);

        var photoBorder = new Border
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 70,
            HeightRequest = 70,
            StrokeThickness = 2,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(35) }
        };
        photoBorder.SetAppTheme<object>(Border.StrokeProperty, FindResource("PrimaryLight"), FindResource("PrimaryDark"));

        // DownsampleToViewSize decodes the image at about 70x70 instead of its full size, and the
        // cached copy is kept for seven days.
        var photo = new CachedImage
        {
            Aspect = Aspect.AspectFill,
            WidthRequest = 70,
            HeightRequest = 70,
            DownsampleToViewSize = true,
            CacheDuration = TimeSpan.FromDays(7)
        };
        photo.SetBinding(CachedImage.SourceProperty, "FotoAlunoImage");
        // The circle crop matches the border's corner radius of 35, which is half of 70, so image
        // and outline line up.
        photo.Transformations.Add(new CircleTransformation());
        photoBorder.Content = photo;
        photoGrid.Children.Add(photoBorder);

        // The overlay shares the image's grid cell and is added after it, so it draws on top. It
        // is visible only while IsDisabled is true.
        var disabledOverlay = new Border
        {
            WidthRequest = 70,
            HeightRequest = 70,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(35) },
            Content = new Label
            {
                Text = "TR",
                FontSize = 28,
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            }
        };
        // The background is set once from the resource and does not follow theme changes.
        disabledOverlay.SetValue(VisualElement.BackgroundColorProperty, FindResource("DisabledOverlay"));
        disabledOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsDisabled");
        photoGrid.Children.Add(disabledOverlay);
        contentGrid.Children.Add(photoGrid);

        // Long text wraps to at most two lines and is cut with an ellipsis at the end of the
        // second line.
        var nameLabel = new Label
        {
            FontSize = 12,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 2,
            FontAttributes = FontAttributes.Bold
        };
        Grid.SetRow(nameLabel, 1);
        nameLabel.SetBinding(Label.TextProperty, "NomeReduzido");
        nameLabel.SetAppTheme<object>(Label.TextColorProperty, FindResource("TextColorLight"), FindResource("TextColorDark"));
        contentGrid.Children.Add(nameLabel);

        var identifierLabel = new Label
        {
            FontSize = 10,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 1
        };
        Grid.SetRow(identifierLabel, 2);
        identifierLabel.SetBinding(Label.TextProperty, "IdentificadorVisual");
        identifierLabel.SetAppTheme<object>(Label.TextColorProperty, FindResource("SecondaryTextLight"), FindResource("SecondaryTextDark"));
        contentGrid.Children.Add(identifierLabel);

        var badges = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Spacing = 3
        };
        Grid.SetRow(badges, 4);
        // Each badge's visibility is bound to its own property, so any mix of badges can show at
        // once. Wider badges hold longer text: 28 for "TPC" and 22 for "PP", against 18 for the
        // single letters.
        badges.Children.Add(CreateBadge("FI", "I", "FaltaInjustificadaBadge", 18, 10));
        badges.Children.Add(CreateBadge("FM", "M", "FaltaMaterialBadge", 18, 10));
        badges.Children.Add(CreateBadge("FD", "D", "FaltaDisciplinarBadge", 18, 10));
        badges.Children.Add(CreateBadge("FJ", "J", "FaltaJustificadaBadge", 18, 10));
        badges.Children.Add(CreateBadge("FP", "P", "FaltaPontualidadeBadge", 18, 10));
        badges.Children.Add(CreateBadge("FTPC", "TPC", "FaltaTPCBadge", 28, 9));
        badges.Children.Add(CreateBadge("PP", "PP", "PresencaBadge", 22, 9));
        contentGrid.Children.Add(badges);

        cardBorder.Content = contentGrid;
        outerGrid.Children.Add(cardBorder);
        root.Content = outerGrid;
        return root;
    }

    /// <summary>
    /// Returns an 18-high rounded badge whose visibility follows bindingPath and whose text and
    /// colour are fixed when it is created.
    /// </summary>
    private Border CreateBadge(string bindingPath, string text, string resourceKey, double width, double fontSize)
    {
        var badge = new Border
        {
            WidthRequest = width,
            HeightRequest = 18,
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(3) },
            Content = new Label
            {
                Text = text,
                FontSize = fontSize,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.White
            }
        };
        badge.SetBinding(VisualElement.IsVisibleProperty, bindingPath);
        // Unlike the themed properties, this colour stays the same in light and dark themes. A
        // missing key leaves it null.
        badge.SetValue(VisualElement.BackgroundColorProperty, FindResource(resourceKey));
        return badge;
    }

    /// <summary>
    /// Resolves a resource key from the page's own dictionary first, so a page key hides an
    /// application key of the same name. It then tries the application dictionary and returns null
    /// when neither holds the key.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
