using Avalonia.Controls;
using Avalonia.Markup.Xaml;

#nullable disable

namespace GameAccountant.Views.PartEditors;

public class SavePartEditorView : UserControl
{
    public SavePartEditorView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// loadXaml false skips loading the markup, leaving the control without its content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
