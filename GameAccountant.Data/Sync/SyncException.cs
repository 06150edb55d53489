namespace GameAccountant.Data.Sync;

/// <summary>A sync that could not go through, with the reason as its message.</summary>
public sealed class SyncException : Exception
{
    /// <summary>
    /// Carries only a message, with no inner exception or error code.
    /// </summary>
    public SyncException(string message)
        : base(message)
    {
    }
}
