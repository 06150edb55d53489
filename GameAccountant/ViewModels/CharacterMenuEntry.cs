/*
 * Holds one menu entry's data: a required header, a flag, an optional character and an optional
 * key gesture.
 */
using Avalonia;

using Avalonia.Controls;
using Avalonia.Input;

namespace GameAccountant.ViewModels;
public sealed class CharacterMenuEntry
{
    /// <summary>
    /// Every initializer must set Header; init-only properties keep each entry fixed once built.
    /// </summary>
    public required string Header { get; init; }
    public bool IsStanding { get; init; }
    public GameAccountant.Domain.Actor? Character { get; init; }
    public KeyGesture? Gesture { get; init; }
}
