using GameAccountant.Data;
using GameAccountant.Domain;

namespace GameAccountant.Tests.Data;

/// <summary>A campaign on a real save: shipped content, founding, encounters, the clock, feedback and preferences.</summary>
public class CampaignTests
{
    /// <summary>The shipped content goes in once; opening the save again adds nothing.</summary>
    [Fact]
    public void ReferenceContentSeedsOnce()
    {
        using var save = new TestSave();
        int[] Counts(GameDb db) => [db.AvailableItems.Count(), db.MagicItems.Count(), db.Spells.Count(), db.Monsters.Count(),
            db.RollDefinitions.Count(), db.RollParts.Count(), db.ClassFeatures.Count(), db.TimeAdjustmentCommands.Count()];

        ReferenceContent.EnsureAll(save.Db);
        var first = Counts(save.Open());
        // Items, magic items, spells, monsters and time commands ship rows; the seeded rolls wait for
        // their monsters and no class feature ships yet.
        Assert.All(first.Take(4).Append(first[^1]), n => Assert.True(n > 0));

        using var reopened = save.Open();
        ReferenceContent.EnsureAll(reopened);
        Assert.Equal(first, Counts(save.Open()));
    }

    /// <summary>A founded campaign takes its baseline's reset types; populating pours its monsters, their rolls and
    /// spells, into a second campaign off the same baseline too.</summary>
    [Fact]
    public void FoundingAndPopulatingACampaignCopiesItsBaseline()
    {
        using var save = new TestSave();
        var beast = CreatureTypeOf(save.Db);
        var srdGoblin = new Monster { Id = Guid.CreateVersion7(), CampaignId = Campaign.SrdId, Label = "Goblin", CreatureTypeId = beast, HpMax = 7 };
        save.Db.Monsters.Add(srdGoblin);
        save.Db.RollDefinitions.Add(new RollDefinition { Id = Guid.CreateVersion7(), MonsterId = srdGoblin.Id, Label = "Scimitar" });
        save.Db.Spells.Add(new Spell { Id = Guid.CreateVersion7(), CampaignId = Campaign.SrdId, Label = "Light", Classes = "Cleric, Wizard" });
        save.Db.Spells.Add(new Spell { Id = Guid.CreateVersion7(), CampaignId = Campaign.SrdId, Label = "Cure Wounds", Level = 1, Classes = "Cleric" });

        var friday = CampaignCreation.Found(save.Db, " Friday ", Ruleset.SrdId);
        save.Db.SaveChanges();
        Assert.Same(friday, CampaignCreation.Found(save.Db, "Friday", Ruleset.SrdId));
        Assert.Equal(3, save.Db.CounterResetTypes.Count(t => t.CampaignId == friday.Id));

        var poured = CampaignPopulation.Populate(save.Db, friday.Id, Campaign.SrdId);
        save.Db.SaveChanges();
        Assert.Equal([0, 1, 2], poured.Where(t => t.Table is "counter_reset_type" or "monster" or "spell").Select(t => t.Added));

        // The campaign's own copies stand in for the baseline's, so each is listed once.
        var goblin = Assert.Single(CampaignContent.Bestiary(save.Db, friday.Id));
        Assert.Equal(friday.Id, goblin.CampaignId);
        Assert.Equal(["Light"], CampaignContent.SpellsFor(save.Db, friday.Id, "Wizard").Select(s => s.Label));
        Assert.Equal(2, CampaignContent.SpellsFor(save.Db, friday.Id).Count(s => s.CampaignId == friday.Id));
        // A copy that drops the class still hides the baseline's spell of that name.
        save.Db.Spells.Single(s => s.CampaignId == friday.Id && s.Label == "Light").Classes = "Cleric";
        save.Db.SaveChanges();
        Assert.Empty(CampaignContent.SpellsFor(save.Db, friday.Id, "Wizard"));

        // The rolls Friday copied don't count as copied for Saturday.
        var saturday = CampaignCreation.Found(save.Db, "Saturday", Ruleset.SrdId);
        save.Db.SaveChanges();
        var second = CampaignPopulation.Populate(save.Db, saturday.Id, Campaign.SrdId);
        Assert.Equal(1, second.Single(t => t.Table == "roll_definition").Added);
    }

    /// <summary>An encounter enrols the party, spawns monsters, walks the turn order round after round, and closes.</summary>
    [Fact]
    public void EncounterTrackerRunsAFight()
    {
        using var save = new TestSave();
        save.Character("Ana");
        var goblin = new Monster { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, Label = "Goblin", CreatureTypeId = CreatureTypeOf(save.Db), HpMax = 7, Ac = 15 };
        save.Db.Monsters.Add(goblin);
        save.Db.SaveChanges();

        var fight = EncounterTracker.Begin(save.Db, Campaign.SundayId, label: "Ambush");
        // Sunday's two seeded characters and Ana.
        Assert.Equal(3, EncounterTracker.Roster(save.Db, fight.Id).Count);
        Assert.All(EncounterTracker.Roster(save.Db, fight.Id), a => Assert.InRange(a.InitiativeRoll, 1, 20));
        var spawned = EncounterTracker.Spawn(save.Db, fight.Id, goblin.Id, 2);
        Assert.Equal(["Goblin 4 [1]", "Goblin 5 [1]"], spawned.Select(a => a.Label));

        var order = EncounterTracker.Roster(save.Db, fight.Id);
        EncounterTracker.NextTurn(save.Db, fight.Id);
        Assert.Equal(order[0].Id, fight.CurrentCombatantId);
        for (var i = 0; i < order.Count; i++) EncounterTracker.NextTurn(save.Db, fight.Id);
        Assert.Equal((2, (Guid?)order[0].Id), (fight.CurrentRound, fight.CurrentCombatantId));
        Assert.Equal(order.Count, save.Db.EncounterTurns.Count(t => t.EncounterId == fight.Id));
        // Each turn and round moves the campaign clock on.
        Assert.True(save.Db.Campaigns.Single(c => c.Id == Campaign.SundayId).GameTime > 0);

        EncounterTracker.End(save.Db, fight.Id);
        var ended = save.Open().Encounters.Single(e => e.Id == fight.Id);
        Assert.Equal((true, (Guid?)null), (ended.EndedUtc is not null, ended.CurrentCombatantId));
    }

    /// <summary>A time command moves the campaign clock through its calendar; a campaign given a calendar gets a clock.</summary>
    [Fact]
    public void TimeCommandsMoveTheCampaignClock()
    {
        using var save = new TestSave();
        var hour = TimeCommands.For(Campaign.SundayId).Single(c => c.HourChange == 1);
        var minutes = TimeCommands.For(Campaign.SundayId).Single(c => c.MinuteChange == 10);

        TimeCommands.Apply(save.Db, Campaign.SundayId, hour);
        var now = TimeCommands.Apply(save.Db, Campaign.SundayId, minutes)!;
        Assert.Equal((1, 10), (now.Hour, now.Minute));
        Assert.Equal(now.ToInt64(), save.Open().Campaigns.Single(c => c.Id == Campaign.SundayId).GameTime);
        Assert.Equal("Frostwane", CalendarMapping.Now(save.Db, Campaign.SundayId)!.Month.Name);

        // Wednesday keeps no calendar, so it has no clock until one is installed.
        Assert.Null(TimeCommands.Apply(save.Db, Campaign.WednesdayId, hour));
        CalendarMapping.Install(save.Db, Campaign.WednesdayId, CalendarMapping.ForCampaign(save.Db, Campaign.SundayId)!);
        Assert.Equal(1, TimeCommands.Apply(save.Db, Campaign.WednesdayId, hour)!.Hour);
    }

    /// <summary>Feedback is filed and retracted (kept, hidden); preferences written are read back.</summary>
    [Fact]
    public void FeedbackAndPreferencesPersist()
    {
        using var save = new TestSave();
        var note = FeedbackDesk.Add(save.Db, "Idea", " Dark mode ", "Please.", "Ana", "1.0");
        save.Db.SaveChanges();
        Assert.Equal("Dark mode", save.Open().FeedbackEntries.Single().Label);
        FeedbackDesk.Retract(save.Db, note.Id);
        save.Db.SaveChanges();
        Assert.Empty(save.Open().FeedbackEntries);

        var campaignId = Guid.CreateVersion7();
        LocalPreferences.Write(save.Folder, LocalPreferences.Campaign, campaignId.ToString());
        LocalPreferences.Write(save.Folder, LocalPreferences.Theme, " Dark ");
        Assert.Equal(campaignId, LocalPreferences.CampaignId(save.Folder));
        Assert.Equal("Dark", LocalPreferences.Read(save.Folder)[LocalPreferences.Theme]);
    }

    private static Guid CreatureTypeOf(GameDb db) => db.CreatureTypes.First().Id;
}
