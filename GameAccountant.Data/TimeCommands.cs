using GameAccountant.Domain;
using GameAccountantCalendar;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The Game Time tab's buttons are rows of an editable table, one set per
/// campaign, so the click itself only ever carries an id and the step a
/// button takes ships with its campaign instead of sitting in the code:
/// it can be renamed, deleted and added like any other seeded label,
/// and a hand-added one works the same as the shipped three.
/// </summary>
public static class TimeCommands
{
    /// <summary>
    /// The fixed ids belong to the default campaign. Other campaigns' ids are derived from them, so
    /// changing one orphans every button already saved under it.
    /// </summary>
    private static readonly Guid OneMinuteId = Guid.Parse("e3000000-0000-0000-0000-000000000001");
    private static readonly Guid TenMinutesId = Guid.Parse("e3000000-0000-0000-0000-000000000002");
    private static readonly Guid OneHourId = Guid.Parse("e3000000-0000-0000-0000-000000000003");

    /// <summary>
    /// The seeded buttons for a campaign. Other campaigns' buttons live in
    /// their own id space by XOR-ing the campaign's id in: the default
    /// campaign's ids are the constants above.
    /// </summary>
    public static TimeAdjustmentCommand[] For(Guid campaignId) => new[]
    {
        new TimeAdjustmentCommand { Id = IdFor(OneMinuteId, campaignId), CampaignId = campaignId, Label = "+ 1 minute", MinuteChange = 1 },
        new TimeAdjustmentCommand { Id = IdFor(TenMinutesId, campaignId), CampaignId = campaignId, Label = "+ 10 minutes", MinuteChange = 10 },
        new TimeAdjustmentCommand { Id = IdFor(OneHourId, campaignId), CampaignId = campaignId, Label = "+ 1 hour", HourChange = 1 }
    };

    /// <summary>Moves the campaign's current game time by the button's step
    /// and returns the new time, or null when the campaign has no current
    /// time.</summary>
    public static GameDate? Apply(GameDb db, Guid campaignId, TimeAdjustmentCommand command)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(command);

        // With no current time there is nothing to step from, so nothing is written.
        if (CalendarMapping.Now(db, campaignId) is not { } now) { return null; }

        // Unset steps count as zero. Days are applied before hours and minutes, so a button
        // setting more than one step moves by their sum.
        var date = now.AddDays(command.DayChange ?? 0).AddHours(command.HourChange ?? 0).AddMinutes(command.MinuteChange ?? 0);
        CalendarMapping.SetNow(db, campaignId, date);
        return date;
    }

    /// <summary>
    /// Re-adds any shipped button a campaign has lost, and revives one only
    /// soft-deleted: the import's tombstones must not hide the standard
    /// buttons, so the tab calls this before reading them. Buttons
    /// the author added are not touched.
    /// </summary>
    public static int RestoreStandard(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);

        // The query filters are ignored so soft-deleted buttons are found and revived instead of
        // being added again under the same id.
        var existing = db.TimeAdjustmentCommands.IgnoreQueryFilters()
            .Where(c => c.CampaignId == campaignId)
            .ToDictionary(c => c.Id);
        var restored = 0;
        foreach (var standard in For(campaignId))
        {
            // Matching is by derived id only, so a renamed standard button still counts as present
            // and keeps its label.
            if (existing.TryGetValue(standard.Id, out var command))
            {
                // A deleted button comes back exactly as it was saved.
                if (command.DeletedUtc is null) { continue; }
                command.DeletedUtc = null;
            }
            else
            {
                db.TimeAdjustmentCommands.Add(standard);
            }
            restored++;
        }
        // Nothing is saved when every standard button was already live.
        if (restored > 0) { db.SaveChanges(); }
        // The count covers both revived and newly added buttons.
        return restored;
    }

    /// <summary>
    /// Delivers the shipped buttons the default campaign does not have yet,
    /// so a button added in a later release reaches databases that already
    /// exist.
    /// </summary>
    public static void EnsureShipped(GameDb db)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Soft-deleted rows count as present, so a button the campaign
        // deleted is not delivered again.
        var have = new HashSet<Guid>(db.TimeAdjustmentCommands.IgnoreQueryFilters().Select(c => c.Id));
        var ship = For(Campaign.SundayId).Where(c => !have.Contains(c.Id)).ToArray();
        if (ship.Length > 0)
        {
            db.TimeAdjustmentCommands.AddRange(ship);
            db.SaveChanges();
        }
    }

    private static Guid IdFor(Guid seedId, Guid campaignId)
    {
        // The default campaign keeps the bare seed ids, so existing rows stay valid; XOR with any
        // other id gives a per-campaign id.
        if (campaignId == Campaign.SundayId)
        {
            return seedId;
        }

        Span<byte> seedBytes = stackalloc byte[16];
        Span<byte> campaignBytes = stackalloc byte[16];
        Span<byte> idBytes = stackalloc byte[16];
        seedId.TryWriteBytes(seedBytes);
        campaignId.TryWriteBytes(campaignBytes);
        // XOR is its own inverse, so the same seed and campaign always give the same id, and
        // RestoreStandard can recompute ids that were stored earlier.
        for (var i = 0; i < idBytes.Length; i++)
        {
            idBytes[i] = (byte)(seedBytes[i] ^ campaignBytes[i]);
        }

        return new Guid(idBytes);
    }
}
