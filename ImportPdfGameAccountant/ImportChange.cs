namespace ImportPdfGameAccountant;

/// <summary>
/// One difference between the sheet and the record, as Compare lists it: Key is what Apply's
/// filter is asked about, Apply whether the reviewer takes it.
/// </summary>
public sealed class ImportChange
{
  public string Key { get; init; } = string.Empty;
  public string Section { get; init; } = string.Empty;
  public string Label { get; init; } = string.Empty;
  public string Current { get; init; } = string.Empty;
  public string Incoming { get; init; } = string.Empty;
  public bool Apply { get; set; }
}
