/*
 * Sets only an empty title; the constructor adds no content.
 */
using Xamarin.Forms;

namespace dalrabex.Views
{
    public class WebViewAlunoPage : BaseView
    {
        public WebViewAlunoPage()
        {
            Title = "";
        }
    }
}
