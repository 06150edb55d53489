/*
 * Code-behind for an Avalonia user control; its constructor only loads the control's markup.
 */
using Avalonia.Controls;

namespace GameAccountant.Views.PartEditors;

    public partial class WrapPartEditorView : UserControl
    {
        public WrapPartEditorView()
        {
            // Without this call, the content declared in the markup is never built.
            InitializeComponent();
        }
    }
