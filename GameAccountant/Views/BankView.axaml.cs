using Avalonia.Controls;
using Avalonia.Interactivity;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class BankView : UserControl
{
    public BankView()
    {
        // The layout has no AXAML: it is built in code.
        PopulateLayout(null, this);


    }


}
