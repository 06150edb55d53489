using GameAccountant.Data.SeedData;
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The content that ships with the app, applied to a database that lacks it. The SRD magic items and spells are
/// reference data, not a player's own, and a database that predates them picks them up on its next open. Rows are
/// seeded by id and by label, so a player who deletes one, or edits one, keeps that decision rather than having it
/// put back.
/// </summary>
public static class ReferenceContent
{
    /// <summary>
    /// Every piece of reference content: the SRD magic items, the mundane game items, the spells, the monsters with
    /// their rolls, the class features, the shared conditions, and the built-in time commands.
    /// </summary>
    public static void EnsureAll(GameDb db)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Order matters: monsters are seeded and saved before their rolls, so a roll whose monster
        // arrives in this same run finds it present.
        MagicItemSeedData.EnsureAll(db);
        ItemSeedData.EnsureAll(db);
        EnsureSpells(db);
        EnsureMonsters(db);
        EnsureMonsterRolls(db);
        EnsureClassFeatures(db);
        EnsureConditions(db);
        TimeCommands.EnsureShipped(db);
    }

    /// <summary>
    /// The shared conditions every campaign's pickers offer (<see cref="SheetActions.ConditionChoices"/>): the SRD
    /// conditions, and Advantage and Disadvantage, which the sheet's switches and rolls read as conditions. Keyed by id
    /// and by label, soft-deleted rows included, so a condition the player retired is not put back.
    /// </summary>
    private static void EnsureConditions(GameDb db)
    {
        (string Label, string Category, string Description)[] shipped =
        [
            ("Advantage", "Rolls", "Checks, saves and attacks roll two d20s and keep the higher."),
            ("Disadvantage", "Rolls", "Checks, saves and attacks roll two d20s and keep the lower."),
            ("Blinded", "Conditions", "Can't see; attacks against it have advantage, its own attacks disadvantage."),
            ("Charmed", "Conditions", "Can't attack the charmer, who has advantage on social checks against it."),
            ("Deafened", "Conditions", "Can't hear."),
            ("Exhaustion", "Conditions", "Each level lowers d20 tests and speed; the sixth is death."),
            ("Frightened", "Conditions", "Disadvantage on checks and attacks while the source is in sight; can't move closer to it."),
            ("Grappled", "Conditions", "Speed 0; disadvantage on attacks against anyone but the grappler."),
            ("Incapacitated", "Conditions", "Can't take actions, bonus actions or reactions."),
            ("Invisible", "Conditions", "Can't be seen; its attacks have advantage, attacks against it disadvantage."),
            ("Paralyzed", "Conditions", "Incapacitated and can't move; fails Str and Dex saves; nearby hits are critical."),
            ("Petrified", "Conditions", "Turned to stone: incapacitated, resistant to all damage."),
            ("Poisoned", "Conditions", "Disadvantage on attack rolls and ability checks."),
            ("Prone", "Conditions", "Crawls; disadvantage on attacks; nearby attackers have advantage."),
            ("Restrained", "Conditions", "Speed 0; disadvantage on attacks and Dex saves; attacks against it have advantage."),
            ("Stunned", "Conditions", "Incapacitated; fails Str and Dex saves; attacks against it have advantage."),
            ("Unconscious", "Conditions", "Incapacitated and prone, unaware; nearby hits are critical."),
        ];
        var have = db.Conditions.IgnoreQueryFilters().Where(c => c.CampaignId == null).Select(c => new { c.Id, c.Label }).ToList();
        var seeded = false;
        foreach (var (condition, index) in shipped.Select((c, i) => (c, i + 1)))
        {
            var id = Guid.Parse($"c1000000-0000-0000-0000-{index:x12}");
            if (have.Any(c => c.Id == id || c.Label == condition.Label)) continue;
            db.Conditions.Add(new Condition { Id = id, Label = condition.Label, Category = condition.Category, Description = condition.Description, CreatedUtc = DateTime.UtcNow });
            seeded = true;
        }

        if (seeded)
        {
            db.SaveChanges();
        }
    }

    /// <summary>
    /// The per-class levelled features. A feature is skipped when its id is present or when a row with the same
    /// (class, label, level) is, soft-deleted rows included, so a feature the player retired or edited is not
    /// seeded back.
    /// </summary>
    private static void EnsureClassFeatures(GameDb db)
    {
        // Soft-deleted rows count as present, so a feature the player retired is not quietly seeded back.
        var haveIds = new HashSet<Guid>(db.ClassFeatures.IgnoreQueryFilters().Select(f => f.Id));

        // The natural key of a feature: equal (class, label, level) rows are one feature.
        var have = new HashSet<(Guid ActorClassId, string Label, int Level)>(db.ClassFeatures.IgnoreQueryFilters()
            .Select(f => new { f.ActorClassId, f.Label, f.Level })
            .AsEnumerable().Select(f => (f.ActorClassId, f.Label, f.Level)));
        var seeded = false;

        foreach (var feature in ClassFeatureSeedData.All)
        {
            if (!haveIds.Contains(feature.Id) && !have.Contains((feature.ActorClassId, feature.Label, feature.Level)))
            {
                db.ClassFeatures.Add(feature);
                // Recording the key as it is added means two shipped features with the same
                // (class, label, level) seed only once.
                have.Add((feature.ActorClassId, feature.Label, feature.Level));
                seeded = true;
            }
        }

        if (seeded)
        {
            db.SaveChanges();
        }
    }

    /// <summary>
    /// The SRD and Open5e monsters. Keyed, as the spells are, by id and by label, so a monster the player deleted
    /// is not put back. The SRD owner is stamped here rather than carried in the data.
    /// </summary>
    private static void EnsureMonsters(GameDb db)
    {
        // SRD entries are stamped with the SRD campaign and ruleset; Open5e entries keep the campaign their data carries.
        EnsureMonsterCorpus(db, MonsterSeedData.All, stampSrd: true);
        // Open5e entries keep their own campaign and ruleset, so their label check runs against
        // that campaign rather than the SRD one.
        EnsureMonsterCorpus(db, Open5eMonsterSeedData.All, stampSrd: false);
    }

    private static void EnsureMonsterCorpus(GameDb db, Monster[] seeds, bool stampSrd)
    {
        if (stampSrd)
        {
            foreach (var monster in seeds)
            {
                monster.CampaignId = Campaign.SrdId;
                monster.RulesetId = Ruleset.SrdId;
            }
        }

        // The label check is scoped to the first seed's campaign, so every entry in one corpus is
        // expected to share a campaign; an empty corpus throws here.
        var campaignId = seeds[0].CampaignId!.Value;

        var haveIds = new HashSet<Guid>(db.Monsters.IgnoreQueryFilters().Select(m => m.Id));

        // A monster is also skipped when a live monster of the same campaign already carries its label, so an
        // older row is adopted rather than doubled.
        var haveLabels = new HashSet<string>(
            db.Monsters.IgnoreQueryFilters().Where(m => m.CampaignId == campaignId && m.DeletedUtc == null)
              .Select(m => m.Label));
        var seeded = false;

        foreach (var monster in seeds)
        {
            if (!haveIds.Contains(monster.Id) && !haveLabels.Contains(monster.Label))
            {
                db.Monsters.Add(monster);
                // Adding the label as it is seeded keeps a duplicate label later in the same
                // corpus from becoming a second row.
                haveLabels.Add(monster.Label);
                seeded = true;
            }
        }

        if (seeded)
        {
            db.SaveChanges();
        }
    }

    private static void EnsureMonsterRolls(GameDb db)
    {
        // Only rolls whose monster is present get seeded, and the rule is re-evaluated every start, so a corpus
        // fills in as the monsters do.
        //
        // Row ids are compared with soft-deleted rows included: a retired row stays a row, so excluding it would
        // look like "no such row" and a later seed would resurrect it.
        var haveDefinitions = new HashSet<Guid>(db.RollDefinitions.IgnoreQueryFilters().Select(d => d.Id));
        // The monster shelf includes soft-deleted monsters, so a retired monster's rolls can still
        // be seeded even though the monster itself is hidden.
        var haveMonsters = new HashSet<Guid>(db.Monsters.IgnoreQueryFilters().Select(m => m.Id));
        EnsureRollCorpus(db, MonsterRollSeedData.Definitions, MonsterRollSeedData.Parts, haveDefinitions, haveMonsters);
        EnsureRollCorpus(db, Open5eMonsterRollSeedData.Definitions, Open5eMonsterRollSeedData.Parts, haveDefinitions, haveMonsters);
    }

    /// <summary>
    /// Seeds one corpus of roll definitions and their parts, each definition only when its monster is present
    /// and only when it is not already there (soft-deleted included: a retired row stays retired).
    /// </summary>
    private static void EnsureRollCorpus(GameDb db, RollDefinition[] definitions, RollPart[] partRows,
        HashSet<Guid> haveIds, HashSet<Guid> haveMonsters)
    {
        var seededDefinitions = new HashSet<Guid>();

        foreach (var definition in definitions)
        {
            // A definition with no monster id is never seeded from these corpora.
            if (!haveIds.Contains(definition.Id) && definition.MonsterId is Guid monsterId && haveMonsters.Contains(monsterId))
            {
                db.RollDefinitions.Add(definition);
                seededDefinitions.Add(definition.Id);
            }
        }

        // Nothing new means no parts and no save, so a second start costs only the reads.
        if (seededDefinitions.Count == 0)
        {
            return;
        }

        // Parts come in only for definitions seeded in this pass; parts of a definition that
        // already existed are not topped up.
        foreach (var part in partRows)
        {
            if (seededDefinitions.Contains(part.RollDefinitionId))
            {
                db.RollParts.Add(part);
            }
        }

        db.SaveChanges();
    }

    // Keyed by id, soft-deleted rows included, and by label within the campaign: a player who deletes a spell
    // keeps the deletion, and an older database that already holds a spell under its label adopts it rather than
    // getting a twin.
    private static void EnsureSpells(GameDb db)
    {
        var haveIds = new HashSet<Guid>(db.Spells.IgnoreQueryFilters().Select(s => s.Id));

        var haveLabels = new HashSet<string>(
            db.Spells.IgnoreQueryFilters()
                .Where(s => s.CampaignId == Campaign.SrdId && s.DeletedUtc == null)
                .Select(s => s.Label));
        var seeded = false;

        foreach (var spell in SpellSeedData.All)
        {
            // Every shipped spell is stamped with the SRD campaign before the check, whether it is
            // added or not.
            spell.CampaignId = Campaign.SrdId;
            if (!haveIds.Contains(spell.Id) && !haveLabels.Contains(spell.Label))
            {
                db.Spells.Add(spell);
                haveLabels.Add(spell.Label);
                seeded = true;
            }
        }

        // The Open5e corpus, under its own campaign.
        var haveOpen5eLabels = new HashSet<string>(
            db.Spells.IgnoreQueryFilters()
                .Where(s => s.CampaignId == Campaign.Open5eId && s.DeletedUtc == null)
                .Select(s => s.Label));
        foreach (var spell in Open5eSpellSeedData.All)
        {
            // Ids are shared with the SRD pass, but labels are checked only within the Open5e
            // campaign, so the same spell name can exist once in each.
            if (!haveIds.Contains(spell.Id) && !haveOpen5eLabels.Contains(spell.Label))
            {
                db.Spells.Add(spell);
                haveOpen5eLabels.Add(spell.Label);
                seeded = true;
            }
        }

        if (seeded)
        {
            db.SaveChanges();
        }
    }
}
