using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// Rolling things on a sheet, in one place.  It leans on <see cref="RollData"/> for the roller's profile,
/// stats and plan parts, and on <see cref="RollPlanRunner"/> to roll them.  It runs a
/// <see cref="FavoredAction"/> whose Kind is RollPlan, spending the entry's counter if it names one.  It
/// casts a spell on its own terms, and it rolls skill checks, ability checks and saves.  Every outcome
/// goes to the game log.
/// </summary>
public static class SheetActions
{
    /// <summary>The names of the conditions <paramref name="actorId"/> is suffering, for the likes of
    /// Advantage/Disadvantage to see at a glance.</summary>
    public static HashSet<string> ActiveConditions(GameDb db, Guid actorId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Distinct condition labels, so a condition held twice counts once; an actor with no rows
        // gives an empty set.
        return db.ActorConditions.AsNoTracking()
            .Where(held => held.ActorId == actorId)
            .Join(db.Conditions.AsNoTracking(), held => held.ConditionId, condition => condition.Id,
                (held, condition) => condition.Label)
            .ToHashSet();
    }

    /// <summary>The conditions <paramref name="actorId"/> is suffering, in order of their names, as the rows
    /// themselves rather than just their names.</summary>
    public static List<Condition> ActiveConditionRows(GameDb db, Guid actorId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Ordering before the projection keeps the sort inside the query; equal labels come back
        // in no set order.
        return db.ActorConditions.AsNoTracking()
            .Where(held => held.ActorId == actorId)
            .Join(db.Conditions.AsNoTracking(), held => held.ConditionId, condition => condition.Id,
                (held, condition) => new { held, condition })
            .OrderBy(h => h.condition.Label)
            .Select(h => h.condition)
            .ToList();
    }

    /// <summary>Conditions a character could be suffering, for a picker: the standard set plus any this
    /// campaign made up.</summary>
    public static List<Condition> ConditionChoices(GameDb db, Guid? campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Rows with no campaign are the shared set; a null campaignId therefore yields only those.
        return db.Conditions.AsNoTracking()
            .Where(c => c.CampaignId == null || c.CampaignId == campaignId)
            .OrderBy(c => c.Category).ThenBy(c => c.Label)
            .ToList();
    }

    /// <summary>
    /// Carries out one <see cref="FavoredAction"/>.  A RollPlan entry runs the dice its plan lists through
    /// the same engine the rest of the rules use.  Any other entry just says the action was taken.  If the
    /// entry names a counter, one is spent, and a note is added when there was none left.  The outcome is
    /// logged.
    /// </summary>
    public static ActionOutcome Run(GameDb db, Guid actorId, FavoredAction entry)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(entry);

        var profile = RollData.ProfileFor(db, actorId);
        // Only the exact Kind "RollPlan" rolls; any other value, including a different casing,
        // falls to the plain "takes the action" outcome.
        var outcome = entry.Kind is "RollPlan" ? Rolled(db, actorId, profile, entry)
            : new ActionOutcome($"{profile.Name} takes the **{entry.Label}** action.", $"**{entry.Label}**", string.Empty, entry.Label);

        // The counter is spent after the outcome is built, so a roll that throws spends nothing,
        // and an empty counter never stops the action from happening.
        var note = SpendCounter(db, actorId, entry);
        if (note is not null)
        {
            // The note goes on the first line, where the headline sits, leaving the rolled detail
            // below it untouched.
            outcome = outcome with { Narrative = NoteOnFirstLine(outcome.Narrative, note) };
        }

        GameLog.Append(db, actorId, outcome);
        return outcome;
    }

    /// <summary>Casts <paramref name="spellId"/> at <paramref name="castAtLevel"/> (or at its own level; a
    /// cantrip is never upcast).  The slot steps above the spell's level come from
    /// <see cref="SpellScaling"/>.  A spell whose known row has a plan rolls it, with the casting line and
    /// write-up put in front.  A spell with no plan still reads its write-up out as the outcome rather than
    /// showing nothing.</summary>
    public static ActionOutcome Cast(GameDb db, Guid actorId, Guid spellId, int? castAtLevel)
    {
        ArgumentNullException.ThrowIfNull(db);

        var profile = RollData.ProfileFor(db, actorId);
        // Single throws when the spell id is unknown, before anything is logged.
        var spell = db.Spells.AsNoTracking().Single(s => s.Id == spellId);
        var known = db.KnownSpells.AsNoTracking().FirstOrDefault(k => k.ActorId == actorId && k.SpellId == spellId);

        // Cantrips never count steps, whatever level is asked for; otherwise a missing level means
        // casting at the spell's own level.
        var steps = spell.Level == 0 ? 0 : SpellScaling.SlotSteps(castAtLevel ?? spell.Level, spell.Level);
        var castingDetail = spell.Level == 0 ? "cantrip" : $"level {spell.Level}";
        if (steps > 0)
        {
            // For example, a level 3 spell with 2 steps reads "level 3, using a level 5 slot".
            castingDetail += $", using a level {spell.Level + steps} slot";
        }

        var definitionId = known?.RollDefinitionId;
        // Only the known row's plan is used; a spell the actor has no known row for takes the
        // no-plan branch.
        var definition = definitionId is { } id ? db.RollDefinitions.AsNoTracking().FirstOrDefault(d => d.Id == id) : null;

        ActionOutcome outcome;
        if (definition is null)
        {
            // The two trailing spaces before the newline force a Markdown line break.
            outcome = new ActionOutcome($"{profile.Name} casts **{spell.Label}** ({castingDetail}).  \n{spell.SummaryMd}", $"**{spell.Label}**", $"Range {spell.Range} · {spell.CastingTime} · {spell.Duration}  ", spell.Label);
        }
        else
        {
            // The slot steps reach the runner so a plan can scale with the slot.
            var rolled = RollPlanRunner.Run(profile, RollData.StatsFor(db, actorId), definition,
                RollData.PartsFor(db, definition.Id), ActiveConditions(db, actorId), steps, ActorValues.ResolverFor(db, actorId, profile.Level));
            // The roll's own narrative is kept under the casting line and write-up; the label
            // becomes the spell's, not the plan's.
            outcome = rolled with { Narrative = $"{profile.Name} casts **{spell.Label}** ({castingDetail}).  \n{spell.SummaryMd}  \n\n{rolled.Narrative}", Label = spell.Label };
        }

        GameLog.Append(db, actorId, outcome);
        return outcome;
    }

    /// <summary>Rolls a skill check from what the sheet works out for that skill — the d20 (with advantage or
    /// disadvantage), the ability modifier it uses, proficiency when there is any — written as a plan on the
    /// spot so it shows exactly as any other roll does.</summary>
    public static ActionOutcome RollSkill(GameDb db, Guid actorId, string skillName)
    {
        ArgumentNullException.ThrowIfNull(db);
        var active = ActiveConditions(db, actorId);
        // The plan is built in memory and never saved; it exists only to feed the runner.
        var plan = new RollDefinition { Label = $"{skillName} check" };
        List<RollPart> parts =
        [
            new()
            {
                // The ability modifier and proficiency are left to the runner through Skill.
                Kind = "Effect", Label = skillName, Expression = CheckDie(active), Skill = skillName,
            }
        ];

        return Logged(db, actorId, RollPlanRunner.Run(RollData.ProfileFor(db, actorId), RollData.StatsFor(db, actorId), plan, parts, active));
    }

    /// <summary>Rolls a raw ability check: the d20 (with advantage or disadvantage) plus that ability's
    /// modifier.</summary>
    public static ActionOutcome RollAbilityCheck(GameDb db, Guid actorId, string ability)
    {
        ArgumentNullException.ThrowIfNull(db);
        var active = ActiveConditions(db, actorId);
        var name = $"{Domain.Ability.Name(ability)} check";
        var plan = new RollDefinition { Label = name };
        List<RollPart> parts =
        [
            new()
            {
                // Unlike the skill check, the modifier is asked for here explicitly, since there
                // is no skill to bring it in.
                Kind = "Effect", Label = name, Expression = CheckDie(active), Ability = ability, AddAbilityModifier = true,
            }
        ];

        return Logged(db, actorId, RollPlanRunner.Run(RollData.ProfileFor(db, actorId), RollData.StatsFor(db, actorId), plan, parts, active));
    }

    /// <summary>Rolls a raw saving throw — the d20 plus that ability's save modifier.</summary>
    public static ActionOutcome RollSave(GameDb db, Guid actorId, string ability)
    {
        ArgumentNullException.ThrowIfNull(db);
        var name = $"{Domain.Ability.Name(ability)} save";
        var plan = new RollDefinition { Label = name };
        List<RollPart> parts =
        [
            new()
            {
                // Saves leave the d20 to the runner, which is handed the conditions itself, so
                // CheckDie is not used here.
                Kind = "Save", SaveMode = "Make", SaveAbility = ability, SaveDc = 0,
            }
        ];

        return Logged(db, actorId, RollPlanRunner.Run(RollData.ProfileFor(db, actorId), RollData.StatsFor(db, actorId), plan, parts, ActiveConditions(db, actorId)));
    }

    /// <summary>The straight d20 with whatever advantage or disadvantage the character's conditions give —
    /// the same rule the sheet works its own rolls by.</summary>
    private static string CheckDie(ISet<string> active)
    {
        var advantage = active.Contains("Advantage");
        var disadvantage = active.Contains("Disadvantage");
        // Both or neither cancel to a plain d20; "kh1" keeps the higher of two, "kl1" the lower.
        return advantage == disadvantage ? "1d20" : advantage ? "2d20kh1" : "2d20kl1";
    }

    private static ActionOutcome Logged(GameDb db, Guid actorId, ActionOutcome outcome)
    {
        GameLog.Append(db, actorId, outcome);
        return outcome;
    }

    /// <summary>Runs the plan a RollPlan entry points at, healing the roller by its total when the plan restores
    /// hit points.  An entry whose plan can't be found says it has nothing to roll.</summary>
    private static ActionOutcome Rolled(GameDb db, Guid actorId, RollerProfile profile, FavoredAction entry)
    {
        var definitionId = entry.RollDefinitionId;
        // A missing id and an id with no matching row are treated alike.
        var definition = definitionId is { } id ? db.RollDefinitions.AsNoTracking().FirstOrDefault(d => d.Id == id) : null;
        if (definition is null)
        {
            return new ActionOutcome($"{profile.Name} uses **{entry.Label}**, which has nothing describing what it rolls.", "**" + entry.Label + "**", string.Empty, entry.Label);
        }

        var plan = RollPlanRunner.RunPlan(profile, RollData.StatsFor(db, actorId), definition,
            RollData.PartsFor(db, definition.Id), ActiveConditions(db, actorId), null, 0, ActorValues.ResolverFor(db, actorId, profile.Level));
        // Heal stops at the maximum; the change is saved with the log entry.
        if (definition.Restores && plan.CombinedRoll is { } restored)
        {
            HitPoints.Heal(db.Actors.Single(a => a.Id == actorId), (int)restored.Value);
        }

        return OutcomeFormatter.Format(plan);
    }

    /// <summary>Spends one of a named Counter if the entry carries one, returning a note only when there
    /// were none left to spend, and nothing otherwise.</summary>
    private static string? SpendCounter(GameDb db, Guid actorId, FavoredAction entry)
    {
        var label = entry.CounterLabel;
        // Blank or whitespace-only labels mean the entry has no counter.
        if (string.IsNullOrWhiteSpace(label))
        {
            return null;
        }

        // Tracked, not AsNoTracking, so the decrement below is written by SaveChanges.
        var counter = db.Counters.FirstOrDefault(c => c.ActorId == actorId && c.Label == label);
        // A named counter the actor lacks is passed over silently, with no note.
        if (counter is null)
        {
            return null;
        }
        // At zero or below nothing is taken, so the value never goes negative through here.
        if (counter.CounterValue <= 0)
        {
            return $"No **{label}** left to spend, so the tally stays as it is.";
        }

        counter.CounterValue -= 1;
        // Keeps linked inventory in step before saving both together.
        InventoryCounters.MatchInventory(db, counter);
        db.SaveChanges();
        return null;
    }

    /// <summary>The narrative with a note tacked on to the end of its first line, keeping any trailing
    /// whitespace of that line after the note.</summary>
    private static string NoteOnFirstLine(string narrative, string note)
    {
        var newline = narrative.IndexOf('\n');
        if (newline < 0)
        {
            return narrative + " " + note;
        }
        var first = narrative[..newline];
        var trimmed = first.TrimEnd();
        // For example, "Hit  \nrest" with note "N" becomes "Hit N  \nrest", keeping the Markdown
        // break spaces after the note.
        return $"{trimmed} {note}{first[trimmed.Length..]}{narrative[newline..]}";
    }
}
