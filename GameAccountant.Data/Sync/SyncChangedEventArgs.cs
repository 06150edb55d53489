namespace GameAccountant.Data.Sync;

/// <summary>A successful exchange.</summary>
public sealed record SyncChangedEventArgs(MergeResult Merge, bool LocallyInitiated);
