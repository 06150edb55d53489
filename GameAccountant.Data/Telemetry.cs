namespace GameAccountant.Data;

/// <summary>
/// One thing the application wants to report: an exception and the
/// operation it happened in, or a span of an operation together with how
/// long the operation was. The category is the feature that reported it,
/// and a sink may route on it.
/// </summary>
public sealed record TelemetryEvent(
    string Category,
    string Title,
    TelemetrySeverity Severity,
    double DurationMs,
    IReadOnlyDictionary<string, string> Data,
    Exception? Error = null);

/// <summary>
/// Reports to whatever a sink is connected to. Nothing by default: a build
/// sets Sink once at startup, and every event the application publishes is
/// forwarded to it if one is set.
///
/// A sink must never take the application down with it, so Event swallows
/// whatever it throws.
/// </summary>
public static class Telemetry
{
    /// <summary>The connected sink, or null when nothing is connected.</summary>
    public static ITelemetrySink? Sink { get; set; }

    /// <summary>Publishes one event to the connected sink.</summary>
    public static void Event(string category, string title, TelemetrySeverity severity,
        double durationMs, Dictionary<string, string> data, Exception? error = null)
    {
        // The guard covers the sink's own Event, so a throwing sink never reaches the caller.
        try
        {
            // The event is built only when a sink is set, so with nothing connected the call does
            // no work.
            Sink?.Event(new TelemetryEvent(category, title, severity, durationMs, data, error));
        }
        catch
        {
            // A sink that cannot deliver an event is not the application's
            // problem to report.
        }
    }

    /// <summary>Categories the application reports under.</summary>
    public static readonly string PeerSync = "PeerSync";
    /// <summary>
    /// These are readonly fields, not constants, so they are read at run time and not copied into
    /// other assemblies.
    /// </summary>
    public static readonly string SaveImportCategory = "SaveImport";

    /// <summary>The category feedback is reported under.</summary>
    public static readonly string Feedback = "Feedback";
}
