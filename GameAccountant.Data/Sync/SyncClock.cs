namespace GameAccountant.Data.Sync;

/// <summary>
/// This copy's change clock: a hybrid logical clock. Each stamp it issues is later than every stamp
/// it issued or observed before, so a local edit always sorts after the rows it edited, even when
/// a peer's clock runs ahead of this machine's. Safe to share between threads.
/// </summary>
public sealed class SyncClock(TimeProvider? time = null)
{
    private readonly TimeProvider _time = time ?? TimeProvider.System;
    private readonly object _gate = new();
    private DateTime _last = DateTime.MinValue;

    /// <summary>The next stamp, in UTC: the wall clock, or one tick past the last stamp when the
    /// wall clock has not moved past it.</summary>
    public DateTime Next()
    {
        lock (_gate)
        {
            var now = _time.GetUtcNow().UtcDateTime;
            _last = now > _last ? now : _last.AddTicks(1);
            return _last;
        }
    }

    /// <summary>Raises the floor to a stamp seen elsewhere, so later stamps sort after it.</summary>
    public void Observe(DateTime stamp)
    {
        // Stamps read back from the database come back unspecified; they were written as UTC.
        var utc = stamp.Kind == DateTimeKind.Local ? stamp.ToUniversalTime() : DateTime.SpecifyKind(stamp, DateTimeKind.Utc);
        lock (_gate)
        {
            if (utc > _last) _last = utc;
        }
    }
}
