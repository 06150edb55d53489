using System.Windows.Input;
using Avalonia.Input;

namespace GameAccountant.ViewModels
{
    /// <summary>
    /// One keyboard shortcut, carrying its own help text for the legend.
    /// </summary>
    public sealed class Hotkey
    {
        /// <summary>The shortcut as the user will see it in the legend.</summary>
        public required KeyGesture Gesture { get; init; }

        /// <summary>What pressing it does, phrased for the reader rather than as code.</summary>
        public required string What { get; init; }

        /// <summary>The command to run when the gesture is pressed.</summary>
        public required ICommand Command { get; init; }

        /// <summary>Argument passed to <see cref="Command"/> when it has one.</summary>
        public object? CommandParameter { get; init; }
    }
}
