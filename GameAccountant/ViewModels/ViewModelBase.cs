using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

public abstract partial class ViewModelBase : ObservableObject;
