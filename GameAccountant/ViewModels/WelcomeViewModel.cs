/*
 * Supplies a greeting text built from the application's product name.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

public partial class WelcomeViewModel : ViewModelBase
{
    public string Greeting => "Welcome to " + AppInfo.Product + "!";
}
