/*
 * Mirrors one stored skill's proficiency and expertise flags as bindable properties and writes
 * each user change straight back to the database. The constructor copies the flags in through
 * Reload, which is guarded so that copying them does not trigger a save. Both loading and saving
 * refresh the computed bonus text.
 */
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

/// <summary>
/// A single row on a character's skill list, with the two checkbox flags the
/// sheet's skills table exposes. Toggling either flag saves immediately.
/// </summary>
public partial class SkillRowViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Actor _character;
    private readonly ActorSkill _skill;
    /// <summary>
    /// True only while Reload copies stored flags into the properties, so the change hooks skip
    /// saving.
    /// </summary>
    private bool _isReloading;

    public SkillRowViewModel(GameDb db, Actor character, ActorSkill skill)
    {
        _db = db;
        _character = character;
        _skill = skill;
        Name = skill.SkillName;
        AbilityLabel = Skill.GoverningAbility(skill.SkillName).ToUpperInvariant();
        Reload();
    }

    public string Name { get; }
    public string AbilityLabel { get; }
    /// <summary>
    /// Recomputed from database stats on every read, so it follows the saved flags once its change
    /// notice fires.
    /// </summary>
    public string BonusText => StatBlock.Signed(StatBlock.SkillBonus(RollData.StatsFor(_db, _character.Id), RollData.ProfileFor(_db, _character.Id), Name));

    [ObservableProperty]
    public partial bool IsProficient { get; set; }

    [ObservableProperty]
    public partial bool HasExpertise { get; set; }

    internal void Reload()
    {
        _isReloading = true;
        try
        {
            IsProficient = _skill.IsProficient;
            HasExpertise = _skill.HasExpertise;
        }
        finally
        {
            // Reset in finally so a throwing setter cannot leave saving disabled.
            _isReloading = false;
        }
        OnPropertyChanged(nameof(BonusText));
    }

    partial void OnIsProficientChanged(bool value) => Save(() => _skill.IsProficient = value);
    partial void OnHasExpertiseChanged(bool value) => Save(() => _skill.HasExpertise = value);

    private void Save(System.Action apply)
    {
        // Values copied in by Reload already match the skill, so nothing is written.
        if (_isReloading)
            return;
        apply();
        _db.SaveChanges();
        OnPropertyChanged(nameof(BonusText));
    }
}
