using GameAccountant.Domain;

namespace GameAccountant.Data;

/// <summary>
/// Copies a <see cref="RollDefinition"/> and its parts for another owner: a character, or the
/// library when the owner is null. The copy keeps no link back beyond its SourceId, so editing
/// either leaves the other alone.
/// </summary>
public static class RollDefinitionCopy
{
    /// <summary>Adds a copy of <paramref name="source"/> named <paramref name="label"/> for
    /// <paramref name="ownerId"/>, with a copy of each of its parts; the caller saves.</summary>
    public static RollDefinition CopyTo(GameDb db, RollDefinition source, Guid? ownerId, string label)
    {
        ArgumentNullException.ThrowIfNull(db);

        var copy = db.RollDefinitions.Add(new RollDefinition
        {
            Id = Guid.CreateVersion7(),
            ActorId = ownerId,
            SourceId = source.Id,
            Label = label,
            Description = source.Description,
            Group = source.Group,
            CounterLabel = source.CounterLabel,
            Restores = source.Restores,
        }).Entity;

        // The parts as saved, so a copy made right after an edit carries the edit.
        db.RollParts.AddRange(RollData.PartsFor(db, source.Id).Select(p => p.CloneFor(copy.Id)));
        return copy;
    }
}
