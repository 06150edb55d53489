/*
 * Renders list entries: a Condition becomes a text block showing its label, and anything else
 * becomes a separator.
 */
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using GameAccountant.Domain;

namespace GameAccountant;

public class ConditionItemTemplate : IDataTemplate
{
    public Control Build(object param)
    {
        return param is Condition condition ? new TextBlock { Text = condition.Label } : new Separator();
    }

    public bool Match(object data)
    {
        return data is Condition || data is Separator;
    }
}
