/*
 * Declares an Avalonia user control whose constructor does nothing except load its markup-defined
 * content, so the control keeps no state or logic of its own here.
 */
#pragma warning disable CS0105
#pragma warning restore CS0105
#nullable disable
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Data.Core;
using Avalonia.Platform;
using Avalonia.Controls.Templates;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
#pragma warning disable CA1416
namespace GameAccountant.Views {
    public partial class PlayerCharacterView : UserControl {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerCharacterView"/> class.
        /// </summary>
        public PlayerCharacterView() {
            // Builds the control's visual tree from its markup; this must run before any code
            // reads named child controls, which are null until then.
            this.InitializeComponent();
        }
    }
}
