namespace dalrabex.Views.Templates {
    [Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    [Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Views\\Templates\\RefeicaoHibridaItemTemplate.xaml")]
    public partial class RefeicaoHibridaItemTemplate : Microsoft.Maui.Controls.ContentView {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        private Microsoft.Maui.Controls.ContentView RootView;
    }
}
