/*
 * Four popup size steps, with default values zero to three.
 */
using CommunityToolkit.Maui.Views;

namespace dalrabex.Views.Popups;

public enum PopupSize
{
    Small,
    Medium,
    Large,
    XtraLarge
}
