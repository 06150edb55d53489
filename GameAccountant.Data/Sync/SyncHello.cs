namespace GameAccountant.Data.Sync;

/// <summary>The first line each side sends: who it is, which protocol it speaks and which schema it holds.</summary>
public sealed record SyncHello
{
    public Guid NodeId { get; init; }

    public int Protocol { get; init; }

    /// <summary>
    /// Starts empty so a hello that omits the schema never holds null.
    /// </summary>
    public string Schema { get; init; } = string.Empty;
}
