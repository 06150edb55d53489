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
    private bool _initializing;

    public PartyMemberViewModel(GameDb db, Character character, Action changed)
    {
        _db = db;
        _changed = changed;
        Character = character;
        // The flag stops the stored value from being saved again and reported as a user toggle
        // while the object is built.
        _initializing = true;
        try { IsActive = character.IsActive; }
        finally { _initializing = false; }
    }

    public Character Character { get; }
    public string Name => Character.Name;
    /// <summary>
    /// A level of zero or less shows only the class, so level 3 gives "Level 3 Wizard".
    /// </summary>
    public string Description => Character.Level > 0
        ? $"Level {Character.Level} {Character.Class}"
        : Character.Class;

    [ObservableProperty]
    private bool isActive;

    partial void OnIsActiveChanged(bool value)
    {
        if (_initializing) return;
        Character.IsActive = value;
        // The save happens before the callback, so the summary is only updated after a successful
        // save.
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
    private readonly Action _changed;

    public event Action<Character>? ShowRequested;

    public ObservableCollection<PartyMemberViewModel> Members { get; } = new();

    [ObservableProperty]
    private string status = string.Empty;

    public int ActiveCount => Members.Count(m => m.IsActive);
    public string Summary => Members.Count == 0
        ? "No characters in this campaign."
        : $"{ActiveCount} of {Members.Count} with the party.";

    public PartyViewModel(GameDb db, Action changed)
    {
        _db = db;
        _changed = changed;
        Load();
    }

    private void Load()
    {
        Members.Clear();
        // Members are rebuilt in name order, and the query is read in full before any are added.
        foreach (var character in _db.Characters.OrderBy(c => c.Name).ToList())
            Members.Add(new PartyMemberViewModel(_db, character, MemberChanged));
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
        // The command may fire with no member selected; nothing is shown then.
        if (member == null) return;
        ShowRequested?.Invoke(member.Character);
    }
}
