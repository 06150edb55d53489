using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// Finding-or-creating a character's dependent rows - the per-character profile,
/// and ability / skill scores.
///
/// These rows are created lazily, so every panel that fills in one of them needs
/// the same "give me this character's row, making it if it does not already exist
/// yet" step.
///
/// Each lookup looks at the ChangeTracker's Local cache first and only falls back
/// to the database if the row is not already there - because a row created this
/// session and attached to the context is *not* findable by a database query until
/// the context has been saved. Soft-deleted rows are found too, and brought back.
/// </summary>
public static class CharacterEditing
{
    /// <summary>A character's ability score for <paramref name="abilityKey"/>, creating the row - and
    /// the campaign ability it refers to, when that has not been seen before - if neither exists yet.
    /// Both the campaign ability and the result are left not soft-deleted.</summary>
    public static ActorAbility AbilityRowFor(GameDb db, Guid actorId, string abilityKey)
    {
        ArgumentNullException.ThrowIfNull(db);
        // The actor may have been added this session and not saved yet, so Local is searched
        // first; a missing actor throws from Single rather than returning null.
        Actor? actor = db.Actors.Local.FirstOrDefault(a => a.Id == actorId)
            ?? db.Actors.AsNoTracking().Single(a => a.Id == actorId);
        Guid campaignId = actor.CampaignId;
        // IgnoreQueryFilters lets a soft-deleted campaign ability be found and reused instead of a
        // second one being added under the same label.
        CampaignAbility ability = db.CampaignAbilities.Local.FirstOrDefault(a => a.CampaignId == campaignId && a.Label == abilityKey)
            ?? db.CampaignAbilities.IgnoreQueryFilters().FirstOrDefault(a => a.CampaignId == campaignId && a.Label == abilityKey)
            ?? db.CampaignAbilities.Add(new CampaignAbility
            {
                Id = Guid.CreateVersion7(),
                CampaignId = campaignId,
                Label = abilityKey,
                LongName = Ability.Name(abilityKey),
                // Its index in Ability.All, or 0 for one not listed there.
                Ordinal = Math.Max(0, Array.IndexOf(Ability.All, abilityKey)),
                CreatedUtc = DateTime.UtcNow
            }).Entity;
        // Cleared on every path, so an ability found soft-deleted comes back with its character's
        // score.
        ability.DeletedUtc = null;
        // Keyed on ability.Id, which for a just-added ability exists only in Local; the database
        // query can then match nothing and the row is created.
        ActorAbility row = db.ActorAbilities.Local.FirstOrDefault(a => a.ActorId == actorId && a.AbilityId == ability.Id)
            ?? db.ActorAbilities.IgnoreQueryFilters().FirstOrDefault(a => a.ActorId == actorId && a.AbilityId == ability.Id)
            ?? db.ActorAbilities.Add(new ActorAbility
            {
                Id = Guid.CreateVersion7(),
                ActorId = actorId,
                AbilityId = ability.Id,
                CreatedUtc = DateTime.UtcNow
            }).Entity;
        // A found row may be soft-deleted; clearing here is what brings it back, and a live one is
        // left unchanged.
        row.DeletedUtc = null;
        return row;
    }

    /// <summary>A character's skill proficiency for <paramref name="skillName"/>, creating the row if
    /// it does not exist yet. The result is left not soft-deleted.</summary>
    public static ActorSkill SkillRowFor(GameDb db, Guid actorId, string skillName)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Local first, then the database including soft-deleted rows, so one row per character and
        // skill name is kept rather than a duplicate being added.
        ActorSkill row = db.ActorSkills.Local.FirstOrDefault(s => s.ActorId == actorId && s.SkillName == skillName)
            ?? db.ActorSkills.IgnoreQueryFilters().FirstOrDefault(s => s.ActorId == actorId && s.SkillName == skillName)
            ?? db.ActorSkills.Add(new ActorSkill
            {
                Id = Guid.CreateVersion7(),
                ActorId = actorId,
                SkillName = skillName,
                CreatedUtc = DateTime.UtcNow
            }).Entity;
        row.DeletedUtc = null;
        return row;
    }

    /// <summary>A character's profile, creating it if it does not exist yet. The result is
    /// left not soft-deleted.</summary>
    public static CharacterProfile ProfileFor(GameDb db, Guid characterId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Same lookup order as the other finders: at most one profile per character, reused even
        // when soft-deleted.
        CharacterProfile profile = db.CharacterProfiles.Local.FirstOrDefault(p => p.CharacterId == characterId)
            ?? db.CharacterProfiles.IgnoreQueryFilters().FirstOrDefault(p => p.CharacterId == characterId)
            ?? db.CharacterProfiles.Add(new CharacterProfile
            {
                Id = Guid.CreateVersion7(),
                CharacterId = characterId,
                CreatedUtc = DateTime.UtcNow
            }).Entity;
        profile.DeletedUtc = null;
        return profile;
    }
}
