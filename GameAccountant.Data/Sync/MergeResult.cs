namespace GameAccountant.Data.Sync;

/// <summary>What a merge did with the incoming rows: new rows, rows taken over, rows left as they were.</summary>
public sealed record MergeResult(int Inserted, int Updated, int Ignored)
{
    /// <summary>Rows the merge wrote.</summary>
    public int Changed => Inserted + Updated;

    /// <summary>The counts as the app shows them.</summary>
    public override string ToString() => $"{Inserted} new, {Updated} updated, {Ignored} unchanged";
}
