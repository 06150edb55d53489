using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// A single library spell as it appears on a character sheet. <see cref="IsKnown"/>
/// and <see cref="IsPrepared"/> read/write the character's own copy of this
/// spell (a <see cref="KnownSpell"/> row, carrying its own prepared flag) - the
/// catalog side, <see cref="Spell"/>, is reference data and is never mutated
/// here. Changes are saved immediately.
/// </summary>
public partial class SpellRowViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Guid _characterId;
    private readonly Spell _spell;
    private readonly bool _initializing;
    private KnownSpell? _knownSpell;

    public SpellRowViewModel(GameDb db, Guid characterId, Spell spell, KnownSpell? knownSpell)
    {
        _initializing = true;
        _db = db;
        _characterId = characterId;
        _spell = spell;
        _knownSpell = knownSpell;
        IsKnown = knownSpell is not null;
        IsPrepared = knownSpell?.IsPrepared ?? false;
        _initializing = false;
    }

    public string Name => _spell.Name;
    public int Level => _spell.Level;
    public string LevelDisplay => Level == 0 ? "Cantrip" : $"Level {Level}";
    public string School => _spell.School;
    public string Classes => _spell.Classes;
    public string Summary => _spell.Summary;

    [ObservableProperty]
    public partial bool IsKnown { get; set; }

    [ObservableProperty]
    public partial bool IsPrepared { get; set; }

    partial void OnIsKnownChanged(bool value)
    {
        if (_initializing)
            return;
        if (value)
        {
            // Query filters are bypassed so a soft-deleted row for this spell is found and revived
            // instead of inserting a duplicate.
            _knownSpell ??= _db.KnownSpells.IgnoreQueryFilters()
                .FirstOrDefault(k => k.CharacterId == _characterId && k.SpellId == _spell.Id);
            if (_knownSpell is null)
            {
                // No row exists yet, even a soft-deleted one, so a fresh one is added; it always
                // starts unprepared.
                _knownSpell = new KnownSpell { Id = Guid.CreateVersion7(), CharacterId = _characterId, SpellId = _spell.Id, IsPrepared = false };
                _db.KnownSpells.Add(_knownSpell);
            }
            else
            {
                // Clearing the deletion stamp revives the earlier row, keeping its stored prepared
                // flag.
                _knownSpell.DeletedUtc = null;
            }
            _db.SaveChanges();
        }
        else
        {
            if (_knownSpell is not null)
            {
                // Unmarking soft-deletes by stamping the row rather than removing it, so a later
                // mark can revive it.
                _knownSpell.DeletedUtc = DateTime.UtcNow;
                _db.SaveChanges();
            }
            // A spell that is not known cannot stay prepared; this re-enters OnIsPreparedChanged,
            // which saves the cleared flag on the now-deleted row.
            if (IsPrepared)
                IsPrepared = false;
        }
    }

    partial void OnIsPreparedChanged(bool value)
    {
        if (_initializing)
            return;
        // Preparing implies knowing: setting IsKnown first creates or revives the row, so the
        // check below has a row to write.
        if (value && !IsKnown)
            IsKnown = true;
        // Skips the save when the row already holds this value, e.g. when a revived row was
        // already prepared.
        if (_knownSpell is not null && _knownSpell.IsPrepared != value)
        {
            _knownSpell.IsPrepared = value;
            _db.SaveChanges();
        }
    }
}
