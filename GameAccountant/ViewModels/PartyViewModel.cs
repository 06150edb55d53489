/*
 * Builds the party list for one campaign and saves party toggles as they happen. Load joins that
 * campaign's player-character actors to their character rows, orders them by label and wraps each
 * in a PartyMemberViewModel. Toggling a member writes IsActive to its actor, saves at once and
 * calls back into the list, which re-raises its counts, sets Status and calls its own changed
 * callback. Show passes a member's actor to ShowRequested handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// A character with a party (active) toggle. Toggling it saves straight away
/// so it's reliable across sessions.
/// </summary>
public partial class PartyMemberViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Action _changed;
    private readonly int _level;
    private readonly string _class;
    private bool _initializing;

    public PartyMemberViewModel(GameDb db, Actor character, int level, string className, Action changed)
    {
        _db = db;
        _changed = changed;
        _level = level;
        _class = className;
        Character = character;
        // The flag stops OnIsActiveChanged from saving and notifying while the stored value is
        // first copied in; finally clears it even if the setter throws.
        _initializing = true;
        try { IsActive = character.IsActive; }
        finally { _initializing = false; }
    }

    public Actor Character { get; }
    public string Name => Character.Label;
    /// <summary>
    /// A level of 3 with class "Wizard" gives "Level 3 Wizard"; a level of 0 or below shows the
    /// class name alone, which may be empty.
    /// </summary>
    public string Description => _level > 0
        ? $"Level {_level} {_class}"
        : _class;

    [ObservableProperty]
    private bool isActive;

    partial void OnIsActiveChanged(bool value)
    {
        if (_initializing) return;
        Character.IsActive = value;
        _db.SaveChanges();
        _changed();
    }
}

/// <summary>
/// Lists the characters with party toggles, plus a Show command to inspect
/// one of them.
/// </summary>
public partial class PartyViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _campaignId;
    private readonly Action _changed;

    public event Action<Actor>? ShowRequested;

    public ObservableCollection<PartyMemberViewModel> Members { get; } = new();

    [ObservableProperty]
    private string status = string.Empty;

    public int ActiveCount => Members.Count(m => m.IsActive);
    public string Summary => Members.Count == 0
        ? "No characters in this campaign."
        : $"{ActiveCount} of {Members.Count} with the party.";

    public PartyViewModel(GameDb db, Guid campaignId, Action changed)
    {
        _db = db;
        _campaignId = campaignId;
        _changed = changed;
        Load();
    }

    private void Load()
    {
        Members.Clear();
        // With class labels looked up in this dictionary, a null or unknown ClassId yields an
        // empty class name instead of a failed lookup.
        var classes = _db.ActorClasses.ToDictionary(c => c.Id, c => c.Label);
        // The inner join drops actors with no character row and lists an actor once per matching
        // row.
        foreach (var row in _db.Actors
                     .Where(a => a.CampaignId == _campaignId && a.ActorTypeId == ActorType.PlayerCharacterId)
                     .Join(_db.GameCharacters, a => a.Id, g => g.ActorId, (a, g) => new { a, g.Level, g.ClassId })
                     .OrderBy(r => r.a.Label)
                     .ToList())
            Members.Add(new PartyMemberViewModel(_db, row.a, row.Level,
                row.ClassId is { } classId ? classes.GetValueOrDefault(classId, string.Empty) : string.Empty, MemberChanged));
        // Clearing and refilling Members does not raise ActiveCount or Summary, so they are raised
        // here.
        Notify();
    }

    /// <summary>Re-reads characters from the database.</summary>
    public void RefreshFromDatabase()
    {
        Load();
    }

    private void MemberChanged()
    {
        Notify();
        // Status changes only on a toggle, not when the list is loaded or refreshed.
        Status = Summary;
        _changed();
    }

    private void Notify()
    {
        OnPropertyChanged(nameof(ActiveCount));
        OnPropertyChanged(nameof(Summary));
    }

    [RelayCommand]
    private void Show(PartyMemberViewModel? member)
    {
        if (member == null) return;
        ShowRequested?.Invoke(member.Character);
    }
}
