using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>One thing a sheet offers to do: a <see cref="FavoredAction"/> on the sheet, or a prepared
/// spell (group <see cref="ActionGroup.Spell"/>, kind "Spell").</summary>
public readonly record struct SheetEntry(string Label, string Group, string Kind, FavoredAction? Action, Spell? Spell);

/// <summary>What a character's sheet offers, gathered from the rows <see cref="SheetChoices"/> keeps.</summary>
public static class CharacterSheet
{
    /// <summary><paramref name="actorId"/>'s entries: the favoured actions on the sheet, by group and
    /// ranking, then the prepared spells by ranking.</summary>
    public static List<SheetEntry> Entries(GameDb db, Guid actorId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var entries = db.FavoredActions.AsNoTracking()
            .Where(a => a.ActorId == actorId && a.IsOnSheet)
            .OrderBy(a => a.ActionGroup).ThenBy(a => a.Ranking).ThenBy(a => a.Label)
            .AsEnumerable()
            .Select(a => new SheetEntry(a.Label, a.ActionGroup, a.Kind, a, null))
            .ToList();
        entries.AddRange(db.KnownSpells.AsNoTracking()
            .Where(k => k.ActorId == actorId && k.Prepared)
            .Join(db.Spells.AsNoTracking(), k => k.SpellId, s => s.Id, (k, s) => new { k.Ranking, Spell = s })
            .OrderBy(k => k.Ranking).ThenBy(k => k.Spell.Label)
            .AsEnumerable()
            .Select(k => new SheetEntry(k.Spell.Label, ActionGroup.Spell, "Spell", null, k.Spell)));
        return entries;
    }
}
