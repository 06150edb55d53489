/*
 * Avalonia user control for the hospital screen, with its layout defined in paired XAML markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using GameAccountant.ViewModels;

namespace GameAccountant.Views
{
    public partial class HospitalView : UserControl
    {
        public HospitalView()
        {
            // Loads that markup; the declared controls do not exist until this call runs.
            InitializeComponent();
        }
    }
}
