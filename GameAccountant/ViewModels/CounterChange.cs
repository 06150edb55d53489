namespace GameAccountant.ViewModels;

/// <summary>What a logged press on a counter badge did.</summary>
public enum CounterChange
{
    Gained,
    Spent,

    /// <summary>A spend found none left; the tally stayed as it was.</summary>
    NothingLeft,
}
