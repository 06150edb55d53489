using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The feedback desk: categories, notes filed under them, and retracting a note
/// again. Every note also lands in the telemetry as an event.
/// </summary>
public static class FeedbackDesk
{
    /// <summary>The built-in categories of the feedback desk, in display order.</summary>
    public static readonly string[] Categories = ["Bug", "Idea", "Praise", "Other"];

    /// <summary>Files a note under a category (custom ones included, new ones welcomed).</summary>
    public static FeedbackEntry Add(GameDb db, string category, string label, string description, string author, string appVersion)
    {
        ArgumentNullException.ThrowIfNull(db);

        // The note is only added to the context; it is stored when the caller saves.
        var entry = db.FeedbackEntries.Add(new FeedbackEntry
        {
            Id = Guid.CreateVersion7(),
            Category = category.Trim(),
            Label = label.Trim(),
            Description = description.Trim(),
            Author = author.Trim(),
            AppVersion = appVersion.Trim(),
            CreatedUtc = DateTime.UtcNow,
        }).Entity;

        // The telemetry event carries the trimmed text, including the author, and is sent before
        // any save.
        Telemetry.Event(Telemetry.Feedback, "Feedback given", TelemetrySeverity.Information, 0d, new Dictionary<string, string>
        {
            ["kind"] = entry.Category,
            ["label"] = entry.Label,
            ["description"] = entry.Description,
            ["author"] = entry.Author,
        }, null);

        return entry;
    }

    /// <summary>Marks a note as retracted; the row itself stays.</summary>
    public static void Retract(GameDb db, Guid id)
    {
        ArgumentNullException.ThrowIfNull(db);

        // An unknown id is ignored. The change is not saved here, so the caller must call
        // SaveChanges.
        var entry = db.FeedbackEntries.FirstOrDefault(f => f.Id == id);
        if (entry is not null)
        {
            entry.DeletedUtc = DateTime.UtcNow;
        }
    }
}
