/*
 * Builds a themed popup shell in code: a rounded, shadowed border holds a three-row grid with a
 * header (optional icon, title, close button), a padded content area and a right-aligned footer of
 * buttons. The constructor creates every element once and keeps references to them in readonly
 * fields. The public members then change the popup's size, or the text, visibility, colors and
 * children of those elements, so they can be called in any order after construction. Theme colors
 * are read from application resources by key while the popup is built. The static factory shows
 * the typical flow: set title and content, then add a footer button whose action closes the popup.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Shapes;
using dalrabex.Helpers;
using Shadow = Microsoft.Maui.Controls.Shadow;
using System;
using Microsoft.Maui.Controls;

namespace dalrabex.Views.Popups;

/// <summary>
/// Classe base reutilizável para todos os popups do sistema
/// Fornece layout padrão com header, content e footer
/// </summary>
public class BasePopup : Popup
{

     /// <summary>
     /// Every field is assigned in the constructor and never replaced, so all public members act on
     /// the same element tree. The four header fields are taken out of the header grid after
     /// CreateHeader returns it.
     /// </summary>
     private readonly Border _mainBorder;
    private readonly Grid _mainGrid;
    private readonly Grid _headerGrid;
    private readonly Label _titleLabel;
    private readonly ImageButton _closeButton;
    private readonly ContentView _contentContainer;
    private readonly StackLayout _footerStack;
    private readonly Border _iconBorder;
    private readonly Label _iconLabel;

    public BasePopup()
    {
        // ✅ Remove padrões de sistema
        Color = Colors.Transparent;
        // Goes through the hiding property declared below, which forwards to the base Popup value.
        // The default true lets a tap outside close the popup, and CreateSimplePopup turns it off.
        CanBeDismissedByTappingOutsideOfPopup = true;

        // ✅ Tamanho mais harmônico
        Size = new Size(380, 520);

        // ✅ Main border - com sombra suave
        _mainBorder = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = 16 },
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Opacity = 0.3f,
                Radius = 20,
                Offset = new Point(0, 4)
            }
        };
        // Each resource lookup runs here, so every key used in this class must exist in
        // Application.Current.Resources and hold a Color, or the cast fails during construction.
        // SetAppThemeColor keeps both values and switches between them with the app theme.
        _mainBorder.SetAppThemeColor(Border.StrokeProperty,
               (Color)Application.Current.Resources["BorderColorLight"],
               (Color)Application.Current.Resources["BorderColorDark"]);

        _mainBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty,
              (Color)Application.Current.Resources["LightPageBackgroundColor"],
              (Color)Application.Current.Resources["DarkPageBackgroundColor"]);
        // ✅ Main grid sem paddings/espaçamentos especiais
        _mainGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },   // Header
                new RowDefinition { Height = GridLength.Star },   // Content
                new RowDefinition { Height = GridLength.Auto }    // Footer
            },
            Padding = 0
        };

        // HEADER
        _headerGrid = CreateHeader();
        // Row 0 is Auto, so the header's HeightRequest of 60 sets its height. Row 1 is Star and
        // takes whatever space is left between the header and the footer.
        _mainGrid.Add(_headerGrid, 0, 0);

        // CONTENT - com padding interno
        _contentContainer = new ContentView
        {
            Padding = new Thickness(20, 15)
        };
        // In the light theme the content area uses plain White rather than the light page
        // background resource used by the border and footer, so it can differ from the frame
        // around it.
        _contentContainer.SetAppThemeColor(VisualElement.BackgroundColorProperty,
              Colors.White,
              (Color)Application.Current.Resources["DarkPageBackgroundColor"]);
        _mainGrid.Add(_contentContainer, 0, 1);

        // FOOTER - sem separador visual evidente
        _footerStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 12,
            Padding = new Thickness(20, 15),
            HorizontalOptions = LayoutOptions.End
        };
        _footerStack.SetAppThemeColor(VisualElement.BackgroundColorProperty,
              (Color)Application.Current.Resources["LightPageBackgroundColor"],
              (Color)Application.Current.Resources["DarkPageBackgroundColor"]);
        _mainGrid.Add(_footerStack, 0, 2);

        // Monta estrutura
        _mainBorder.Content = _mainGrid;
        Content = _mainBorder;

        // Referências para o header
        _iconBorder = (Border)_headerGrid.Children[0];
        // These casts depend on CreateHeader adding the icon border, title and close button as
        // children 0, 1 and 2, in that order. Reordering the Add calls there makes a cast throw
        // here.
        _iconLabel = (Label)_iconBorder.Content;
        _titleLabel = (Label)_headerGrid.Children[1];
        _closeButton = (ImageButton)_headerGrid.Children[2];
    }

    /// <summary>
    /// Cria o header padrão do popup
    /// </summary>
    private Grid CreateHeader()
    {
        // Columns are Auto, Star and 50. While the icon is hidden its column takes no width, the
        // title gets the remaining space, and the close button has a fixed 50-unit column.
        var header = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 50 }
            },
            HeightRequest = 60,
            Padding = new Thickness(15, 0)
        };

        // COR AZUL no header
        header.SetAppThemeColor(VisualElement.BackgroundColorProperty,
              (Color)Application.Current.Resources["PrimaryBlue"],
              (Color)Application.Current.Resources["PrimaryBlueDark"]);

        // Starts hidden and only appears once HeaderIcon is given non-empty text. A corner radius
        // of 20 on a 40 by 40 box makes the border a circle.
        var iconBorder = new Border
        {
            BackgroundColor = Color.FromArgb("#1976D2"),
            WidthRequest = 40,
            HeightRequest = 40,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 0, 12, 0),
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            IsVisible = false
        };

        var iconLabel = new Label
        {
            FontSize = 24,
            TextColor = Colors.White,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        iconBorder.Content = iconLabel;

        // Botão de fechar - círculo SEM fundo
        var closeButton = new ImageButton
        {
            WidthRequest = 40,
            HeightRequest = 40,
            CornerRadius = 10,
            Padding = 6,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = Colors.Transparent, // Sem fundo
            Source = new FontImageSource
            {
                FontFamily = "MaterialDesignIconFonts",
                Size = 28,
                Glyph = "\uF157",
                Color = Colors.White
            }
        };

        // Clicking closes the popup directly. HideCloseButton only hides the button; this handler
        // stays attached.
        closeButton.Clicked += (s, e) => Close();

        // TailTruncation keeps a long title on one line inside its Star column instead of wrapping
        // and growing the header.
        var titleLabel = new Label
        {
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.White,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            LineBreakMode = LineBreakMode.TailTruncation
        };

        header.Add(iconBorder, 0, 0);
        header.Add(titleLabel, 1, 0);
        header.Add(closeButton, 2, 0);

        return header;
    }

    /// <summary>
    /// Define o título do popup
    /// </summary>
    public string Title
    {
        get => _titleLabel.Text;
        set => _titleLabel.Text = value;
    }

    /// <summary>
    /// Define o ícone do header (emoji ou caractere)
    /// </summary>
    public string HeaderIcon
    {
        get => _iconLabel.Text;
        set
        {
            _iconLabel.Text = value;
            // For example, setting null or "" hides the circle, while any one-character text shows
            // it with that text centered.
            _iconBorder.IsVisible = !string.IsNullOrEmpty(value);
        }
    }

    /// <summary>
    /// Define o conteúdo da área de conteúdo
    /// </summary>
    public View PopupContent
    {
        get => _contentContainer.Content;
        // Replaces any previous content. The container's padding (20 horizontal, 15 vertical
        // unless SetContentPadding changed it) surrounds the given view.
        set => _contentContainer.Content = value;
    }

    /// <summary>
    /// Controla se o popup pode ser fechado tocando fora dele
    /// </summary>
    public new bool CanBeDismissedByTappingOutsideOfPopup
    {
        // Hides the inherited property of the same name and forwards both get and set, so reading
        // or writing through either type gives the same value.
        get => base.CanBeDismissedByTappingOutsideOfPopup;
        set => base.CanBeDismissedByTappingOutsideOfPopup = value;
    }

    /// <summary>
    /// Define o tamanho do popup usando tamanhos predefinidos
    /// </summary>
    public void SetPopupSize(PopupSize size)
    {
        // Each named member maps to the matching preset in Helpers.PopupSize. Any other value
        // falls back to the constructor's default of 380 by 520.
        Size = size switch
        {
            PopupSize.Small => Helpers.PopupSize.Small,
            PopupSize.Medium => Helpers.PopupSize.Medium,
            PopupSize.Large => Helpers.PopupSize.Large,
            PopupSize.XtraLarge => Helpers.PopupSize.XtraLarge,
            _ => new Size(380, 520)
        };
    }

    /// <summary>
    /// Define o tamanho do popup manualmente
    /// </summary>
    public void SetCustomSize(double width, double height)
    {
        // The values are not checked and go straight into Size.
        Size = new Size(width, height);
    }

    /// <summary>
    /// Define a cor de fundo do header
    /// </summary>
    public void SetHeaderColor(Color lightColor, Color darkColor)
    {
        // Replaces the PrimaryBlue / PrimaryBlueDark pair that CreateHeader set on this header.
        _headerGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, lightColor, darkColor);
    }

    /// <summary>
    /// Define o padding do content
    /// </summary>
    public void SetContentPadding(Thickness padding)
    {
        _contentContainer.Padding = padding;
    }

    /// <summary>
    /// Esconde o botão de fechar
    /// </summary>
    public void HideCloseButton()
    {
        _closeButton.IsVisible = false;
    }

    /// <summary>
    /// Mostra o botão de fechar
    /// </summary>
    public void ShowCloseButton()
    {
        _closeButton.IsVisible = true;
    }

    /// <summary>
    /// Adiciona um botão no footer
    /// </summary>
    public void AddFooterButton(string text, Action onClicked, bool isPrimary = false)
    {
        var button = new Button
        {
            Text = text,
            HeightRequest = 44,
            CornerRadius = 8,
            FontSize = 15,
            FontAttributes = FontAttributes.Bold,
            Padding = new Thickness(20, 0)
        };

        // A primary button uses the same theme pair as the header. A non-primary button takes both
        // its background and its text color from the secondary button resources.
        if (isPrimary)
        {
            button.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                (Color)Application.Current.Resources["PrimaryBlue"],
                (Color)Application.Current.Resources["PrimaryBlueDark"]);
            // Primary text stays White in both themes.
            button.TextColor = Colors.White;
        }
        else
        {
            button.SetAppThemeColor(VisualElement.BackgroundColorProperty,
             (Color)Application.Current.Resources["SecondaryButtonBackgroundLight"],
            (Color)Application.Current.Resources["SecondaryButtonBackgroundDark"]);

            button.SetAppThemeColor(Button.TextColorProperty,
                (Color)Application.Current.Resources["SecondaryButtonTextLight"],
                (Color)Application.Current.Resources["SecondaryButtonTextDark"]);

        }

        // The null-conditional call allows onClicked to be null, which gives a button that does
        // nothing. The popup is not closed here, so an action that should close it must call Close
        // itself.
        button.Clicked += (s, e) => onClicked?.Invoke();
        // Buttons are appended left to right in call order. The footer is End-aligned, so the
        // group sits at the right edge.
        _footerStack.Children.Add(button);
    }

    /// <summary>
    /// Adiciona um botão customizado no footer
    /// </summary>
    public void AddCustomFooterButton(Button button)
    {
        // The button is added as it is, without the height, font or theme styling that
        // AddFooterButton applies.
        _footerStack.Children.Add(button);
    }

    /// <summary>
    /// Limpa todos os botões do footer
    /// </summary>
    public void ClearFooterButtons()
    {
        // Removes every footer child, custom buttons included. The footer itself stays visible
        // with no buttons in it.
        _footerStack.Children.Clear();
    }

    /// <summary>
    /// Esconde o footer
    /// </summary>
    public void HideFooter()
    {
        // With the footer hidden, its Auto row takes no height and the Star content row grows to
        // fill that space.
        _footerStack.IsVisible = false;
    }

    /// <summary>
    /// Mostra o footer
    /// </summary>
    public void ShowFooter()
    {
        _footerStack.IsVisible = true;
    }

    /// <summary>
    /// Helper method para criar um popup simples com mensagem
    /// </summary>
    public static BasePopup CreateSimplePopup(
        string title,
        string message,
        Action onOk = null)
    {
        // The initializer sets the hiding property, so tapping outside does not close this popup.
        // It closes through the OK button or the header close button.
        var popup = new BasePopup
        {
            Title = title,
            CanBeDismissedByTappingOutsideOfPopup = false
        };


        var contentLabel = new Label
        {
            Text = message,
            FontSize = 15,
            LineHeight = 1.4,
            HorizontalOptions = LayoutOptions.Fill
        };

        contentLabel.SetAppThemeColor(Label.TextColorProperty,
             (Color)Application.Current.Resources["SecondaryButtonTextLight"],
            (Color)Application.Current.Resources["SecondaryButtonTextDark"]);

        popup.PopupContent = contentLabel;

        popup.AddFooterButton("OK", () =>
        {
            // onOk runs before Close, so it runs while the popup is still open. If it throws,
            // Close is not reached.
            onOk?.Invoke();
            popup.Close();
        }, true);

        return popup;
    }
}
