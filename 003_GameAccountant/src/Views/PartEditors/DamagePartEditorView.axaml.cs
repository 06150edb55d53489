using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;

namespace GameAccountant.Views.PartEditors;

/// <summary>One DamagePart's editor: a dice box, a flat modifier box, and the ability that adds,
/// with a checkbox for whether the character's proficiency rides along.</summary>
public class DamagePartEditorView : UserControl
{
    public DamagePartEditorView()
    {
        // The markup compiles its bindings against RollPartRowViewModel, so the DataContext must
        // be one.
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup and leaves the control empty.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
