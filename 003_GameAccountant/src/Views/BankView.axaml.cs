using Avalonia.Controls;
using Avalonia.Interactivity;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class BankView : UserControl
{
    public BankView()
    {
        // Loads the AXAML layout; named controls stay null until this runs.
        InitializeComponent();


    }


}
