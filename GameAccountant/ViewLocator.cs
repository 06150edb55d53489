/*
 * Maps each ViewModelBase instance to a view that is created by reflection from a type name
 * derived from the view model's name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using GameAccountant.ViewModels;

namespace GameAccountant;

[RequiresUnreferencedCode(
    "Default implementation of ViewLocator involves reflection which may be trimmed away.",
    Url = "https://docs.avaloniaui.net/docs/concepts/view-locator")]
public class ViewLocator : IDataTemplate
{
    public Control Build(object param)
    {
        if (param is null)
            return null;

        // Every "ViewModel" occurrence is replaced, so GameAccountant.ViewModels.FooViewModel
        // becomes GameAccountant.Views.FooView.
        var name = param.GetType().FullName!.Replace("ViewModel", "View", StringComparison.Ordinal);
        var type = Type.GetType(name);

        if (type != null) return (Control)Activator.CreateInstance(type)!;

        // An unresolved name shows a placeholder instead of throwing.
        return new TextBlock { Text = "Not Found: " + name };
    }

    public bool Match(object data) => data is ViewModelBase;
}
