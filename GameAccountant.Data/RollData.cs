using System.Collections.Generic;
using System.Linq;
using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data
{
    /// <summary>
    /// The bridge from the data layer to the pure rule engine: it pulls a
    /// character's saved stats out of the database and hands them over as
    /// the <see cref="IStatSource"/> / <see cref="RollerProfile"/> the engine
    /// computes with - so the engine never has to imagine where the numbers
    /// came from.
    /// </summary>
    public static class RollData
    {
        /// <summary>
        /// The roller's identity: the actor's display label, their level, an
        /// optional proficiency override, crit range, and the spellcasting
        /// ability. The level falls back to 1, and the override and crit to 0,
        /// when no <see cref="GameCharacter"/> record holds them.
        /// </summary>
        public static RollerProfile ProfileFor(GameDb db, Guid actorId)
        {
            ArgumentNullException.ThrowIfNull(db);

            // Single throws when no actor has this id, so a missing actor fails here instead of
            // yielding an empty profile.
            var actor = db.Actors.AsNoTracking().Single(a => a.Id == actorId);
            // The character record is optional; every field below falls back when it is absent,
            // e.g. level 1 and an empty spellcasting ability.
            var character = db.GameCharacters.AsNoTracking()
                .FirstOrDefault(c => c.ActorId == actorId);
            return new RollerProfile(
                actor.Label,
                character?.Level ?? 1,
                character?.ProficiencyBonusOverride ?? 0,
                character?.CriticalOn ?? 0,
                character?.SpellcastingAbility ?? string.Empty);
        }

        /// <summary>
        /// <paramref name="actorId"/>'s stats, loaded into an
        /// <see cref="IStatSource"/>: their six scores (saving-throw
        /// proficiency attached) and their skill proficiencies.
        /// </summary>
        public static IStatSource StatsFor(GameDb db, Guid actorId)
        {
            ArgumentNullException.ThrowIfNull(db);

            // Keyed by the campaign ability's label, so the engine asks by name; two abilities
            // sharing a label make ToDictionary throw.
            var scores = db.ActorAbilities.AsNoTracking()
                .Where(ability => ability.ActorId == actorId)
                .Join(db.CampaignAbilities.AsNoTracking(),
                    ability => ability.AbilityId,
                    named => named.Id,
                    (ability, named) => new { named.Label, ability.Score, ability.SaveProficient })
                .ToDictionary(row => row.Label, row => (row.Score, row.SaveProficient));

            // ToDictionary throws on a duplicate skill name for the same actor, so each actor
            // holds at most one row per skill.
            var skills = db.ActorSkills.AsNoTracking()
                .Where(s => s.ActorId == actorId)
                .ToDictionary(
                    s => s.SkillName,
                    s => (s.IsProficient, s.HasExpertise));

            return new LoadedStats(scores, skills);
        }

        /// <summary>
        /// One definition's parts: its sources and/or number adjustments, in
        /// order.
        /// </summary>
        public static List<RollPart> PartsFor(GameDb db, Guid definitionId)
        {
            ArgumentNullException.ThrowIfNull(db);
            // Label breaks ties between parts sharing an Order value, so equal orders still come
            // back in a stable sequence.
            return db.RollParts.AsNoTracking()
                .Where(p => p.RollDefinitionId == definitionId)
                .OrderBy(p => p.Order)
                .ThenBy(p => p.Label)
                .ToList();
        }

        /// <summary>
        /// <paramref name="actorId"/>'s saved rolls (stat, manual, or modifier
        /// definitions), in label order.
        /// </summary>
        public static List<RollDefinition> DefinitionsFor(GameDb db, Guid actorId)
        {
            ArgumentNullException.ThrowIfNull(db);
            return db.RollDefinitions.AsNoTracking()
                .Where(d => d.ActorId == actorId)
                .OrderBy(d => d.Label)
                .ToList();
        }

        /// <summary>
        /// The loaded <see cref="IStatSource"/>: a dictionary read of the
        /// abilities and skills <see cref="StatsFor"/> found, in the engine's
        /// vocabulary.
        /// </summary>
        private sealed class LoadedStats(
            Dictionary<string, (int Score, bool SaveProficient)> scores,
            Dictionary<string, (bool IsProficient, bool HasExpertise)> skills)
            : IStatSource
        {
            /// <summary>
            /// An ability the actor has no score for yields null rather than 0, letting the engine
            /// tell missing from a zero score.
            /// </summary>
            public int? Score(string ability) => scores.TryGetValue(ability, out var a) ? a.Score : null;

            /// <summary>
            /// Unknown abilities and skills read as not proficient, never as an error.
            /// </summary>
            public bool IsSaveProficient(string ability) => scores.TryGetValue(ability, out var a) && a.SaveProficient;

            public bool IsSkillProficient(string skill) => skills.TryGetValue(skill, out var s) && s.IsProficient;

            public bool HasSkillExpertise(string skill) => skills.TryGetValue(skill, out var s) && s.HasExpertise;
        }
    }
}
