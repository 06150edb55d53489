using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;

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
        IsPrepared = knownSpell?.Prepared ?? false;
        _initializing = false;
    }

    public string Name => _spell.Label;
    public int Level => _spell.Level;
    public string LevelDisplay => Level == 0 ? "Cantrip" : $"Level {Level}";
    public string School => _spell.School;
    public string Classes => _spell.Classes;
    public string Summary => _spell.SummaryMd;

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
            // Learn revives a soft-deleted row for this spell instead of inserting a duplicate; a
            // known spell starts unprepared.
            _knownSpell = SheetChoices.Learn(_db, _characterId, _spell.Id);
            _db.SaveChanges();
        }
        else
        {
            // Unlearning unprepares the row and soft-deletes it, so a later mark can revive it.
            SheetChoices.Unlearn(_db, _characterId, _spell.Id);
            _db.SaveChanges();
            // A spell that is not known cannot stay prepared.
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
        // Skips the save when the row already holds this value, and when the spell was just
        // forgotten, which unprepared it.
        if (_knownSpell is not null && _knownSpell.DeletedUtc is null && _knownSpell.Prepared != value)
        {
            _knownSpell = SheetChoices.Prepare(_db, _characterId, _spell.Id, value);
            _db.SaveChanges();
        }
    }
}
