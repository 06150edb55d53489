using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant;

/// <summary>
/// App-wide text/UI scale (accessibility). A single number scales every font size via a binding
/// on each control, rather than one setting per component - the scale applies everywhere
/// automatically and stays stored in one place.
/// </summary>
public partial class UiScale : ObservableObject
{
    public const double CompactFactor = 0.85;
    public const double LargePrintFactor = 1.25;

    /// <summary>
    /// One shared instance, so every control binding to it follows the same factor.
    /// </summary>
    public static UiScale Current { get; } = new();

    /// <summary>
    /// Size and the Is* flags are derived from Factor, so change notifications are raised for them
    /// whenever Factor changes.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Size),
        nameof(IsCompact),
        nameof(IsNormal),
        nameof(IsLargePrint))]
    public partial double Factor { get; set; } = 1.0;

    public UiSize Size
    {
        // This is a range check: a factor of 0.9 reads as Compact even though Size only ever sets
        // 0.85.
        get => Factor switch
        {
            < 1.0 => UiSize.Compact,
            > 1.0 => UiSize.LargePrint,
            _ => UiSize.Normal
        };
        // Setting Size snaps Factor to a fixed value, and any undefined enum value resolves to
        // 1.0.
        set => Factor = value switch
        {
            UiSize.Compact => CompactFactor,
            UiSize.LargePrint => LargePrintFactor,
            _ => 1.0
        };
    }

    public bool IsCompact => Size == UiSize.Compact;
    public bool IsNormal => Size == UiSize.Normal;
    public bool IsLargePrint => Size == UiSize.LargePrint;
}
