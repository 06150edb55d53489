using GameAccountant.Data;
using GameAccountant.Domain;

namespace GameAccountant.Tests.Data;

/// <summary>A character's sheet on a real save: pack, counters, scores, rests, rolls and lookup tables.</summary>
public class SheetTests
{
    /// <summary>Giving stacks, a tracked item and its counter move together, and removing sets both aside.</summary>
    [Fact]
    public void InventoryAndItsCounterMoveTogether()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        Inventory.Give(save.Db, ana.Id, "Potion of Healing", "", 0.5, 5000);
        var potion = Inventory.Give(save.Db, ana.Id, " Potion of Healing ", "", 0.5, 5000);
        Assert.Equal(2, potion.Count);

        var counter = InventoryCounters.Track(save.Db, potion);
        save.Db.SaveChanges();
        Assert.Equal((2L, CounterTab.Health), (counter.CounterValue, counter.DisplayTab));

        // Spending from the counter is what the sheet does when a potion is drunk.
        counter.CounterValue--;
        InventoryCounters.MatchInventory(save.Db, counter);
        Inventory.Remove(save.Db, potion);
        using (var read = save.Open())
        {
            Assert.Empty(read.InventoryItems.Where(i => i.ActorId == ana.Id));
            Assert.Empty(read.Counters.Where(c => c.ActorId == ana.Id));
        }

        // Given again, the set-aside row comes back as one fresh item.
        var again = Inventory.Give(save.Db, ana.Id, "Potion of Healing", "", 0.5, 5000);
        Assert.Equal((potion.Id, 1, (Guid?)null), (again.Id, again.Count, again.CounterId));
    }

    /// <summary>A removed counter releases the item it mirrored, and adding its name again revives it empty.</summary>
    [Fact]
    public void CounterEditingAddsRemovesAndRevives()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        var arrows = Inventory.Give(save.Db, ana.Id, "Arrows", "", 1, 5);
        var counter = CounterEditing.Add(save.Db, ana.Id, " Arrows ", CounterTab.Combat);
        InventoryCounters.Track(save.Db, arrows);
        counter.CounterValue = 20;
        save.Db.SaveChanges();

        CounterEditing.Remove(save.Db, counter);
        save.Db.SaveChanges();
        Assert.Equal((20, (Guid?)null), (arrows.Count, arrows.CounterId));
        Assert.Empty(save.Open().Counters.Where(c => c.ActorId == ana.Id));

        var revived = CounterEditing.Add(save.Db, ana.Id, "Arrows", CounterTab.AtEase);
        Assert.Equal((counter.Id, 0L, (DateTime?)null), (revived.Id, revived.CounterValue, revived.DeletedUtc));
    }

    /// <summary>Ability, skill and profile rows are made once and read back by the roll data.</summary>
    [Fact]
    public void CharacterEditingMakesEachRowOnce()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        var characterId = save.Db.GameCharacters.Single(c => c.ActorId == ana.Id).Id;
        // A fresh campaign keeps no abilities yet, so a sheet may fill in all six.
        Assert.Equal(6, AbilityEditing.SheetKeys(save.Db, Campaign.SundayId).Count);

        CharacterEditing.AbilityRowFor(save.Db, ana.Id, Ability.Strength).Score = 16;
        // Asked again before saving, the row made a moment ago is the one returned.
        CharacterEditing.AbilityRowFor(save.Db, ana.Id, Ability.Strength).SaveProficient = true;
        CharacterEditing.SkillRowFor(save.Db, ana.Id, "Athletics").IsProficient = true;
        CharacterEditing.ProfileFor(save.Db, characterId).Race = "Elf";
        save.Db.SaveChanges();
        CharacterEditing.ProfileFor(save.Db, characterId).Bonds = "Kin";
        save.Db.SaveChanges();

        using var read = save.Open();
        var stats = RollData.StatsFor(read, ana.Id);
        Assert.Equal(16, stats.Score(Ability.Strength));
        Assert.True(stats.IsSaveProficient(Ability.Strength));
        Assert.True(stats.IsSkillProficient("Athletics"));
        var profile = read.CharacterProfiles.Single();
        Assert.Equal(("Elf", "Kin"), (profile.Race, profile.Bonds));
        Assert.Equal([Ability.Strength], AbilityEditing.SheetKeys(read, Campaign.SundayId).Select(k => k.Key));
    }

    /// <summary>Each rest refills the counters of its reset types, a long rest heals, and each is logged.</summary>
    [Fact]
    public void RestsRefillByResetTypeAndHeal()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        Counter Spent(string label, Guid resetType, int max, string regain = "") =>
            save.Db.Counters.Add(new Counter { Id = Guid.CreateVersion7(), ActorId = ana.Id, Label = label, CounterMaxValue = max, CounterResetTypeId = resetType, RegainRoll = regain }).Entity;
        var wind = Spent("Second Wind", CounterResetType.ShortOrLongRestId, 1);
        var hands = Spent("Lay on Hands", CounterResetType.LongRestId, 5);
        var wand = Spent("Wand", CounterResetType.DawnId, 7, "1d6+1");
        ana.Damage = 12;
        save.Db.GameCharacters.Single(c => c.ActorId == ana.Id).TempHp = 3;
        save.Db.SaveChanges();

        Rests.ShortRest(save.Db, ana.Id);
        Assert.Equal((1L, 0L, 0L), (wind.CounterValue, hands.CounterValue, wand.CounterValue));

        Rests.LongRest(save.Db, ana.Id);
        Assert.Equal((5L, 0L), (hands.CounterValue, wand.CounterValue));

        Assert.Contains("Wand regains", Rests.Dawn(save.Db, Campaign.SundayId));
        Assert.InRange(wand.CounterValue, 2, 7);

        using var read = save.Open();
        Assert.Equal(0, read.Actors.Single(a => a.Id == ana.Id).Damage);
        Assert.Equal(0, read.GameCharacters.Single(c => c.ActorId == ana.Id).TempHp);
        Assert.Equal(["Long rest", "Short rest"], read.GameEvents.Where(e => e.ActorId == ana.Id).Select(e => e.Label).Order());
    }

    /// <summary>Actions, spells, checks and saves roll through the engine, spend their counter and reach the game log.</summary>
    [Fact]
    public void SheetActionsRollSpendAndLog()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        CharacterEditing.AbilityRowFor(save.Db, ana.Id, Ability.Dexterity).Score = 14;
        var bow = save.Db.RollDefinitions.Add(new RollDefinition { Id = Guid.CreateVersion7(), ActorId = ana.Id, Label = "Longbow" }).Entity;
        save.Db.RollParts.AddRange(
            new RollPart { Id = Guid.CreateVersion7(), RollDefinitionId = bow.Id, Order = 0, Kind = RollPartKind.Attack, Ability = Ability.Dexterity, AddAbilityModifier = true, AddProficiency = true },
            new RollPart { Id = Guid.CreateVersion7(), RollDefinitionId = bow.Id, Order = 1, Kind = RollPartKind.Damage, Expression = "1d8", Ability = Ability.Dexterity, AddAbilityModifier = true, DamageType = "piercing" });
        save.Db.Counters.Add(new Counter { Id = Guid.CreateVersion7(), ActorId = ana.Id, Label = "Arrows", CounterValue = 2 });
        var spell = save.Db.Spells.Add(new Spell { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, Label = "Bless", Level = 1 }).Entity;
        var shot = SheetChoices.TakeUp(save.Db, ana.Id, ActionGroup.MainWeapon, FavoredActionKind.RollPlan, "Longbow", rollDefinitionId: bow.Id, counterLabel: "Arrows");
        SheetChoices.Learn(save.Db, ana.Id, spell.Id);
        save.Db.SaveChanges();

        var fired = SheetActions.Run(save.Db, ana.Id, shot);
        Assert.Contains("Longbow", fired.Narrative);
        Assert.Contains("Bless", SheetActions.Cast(save.Db, ana.Id, spell.Id, 2).Narrative);
        SheetActions.RollSkill(save.Db, ana.Id, "Stealth");
        SheetActions.RollSave(save.Db, ana.Id, Ability.Dexterity);

        using var read = save.Open();
        Assert.Equal(1, read.Counters.Single(c => c.Label == "Arrows").CounterValue);
        Assert.Equal(4, read.GameEvents.Count(e => e.ActorId == ana.Id && e.GameEventTypeId == GameEventType.ActionId));
    }

    /// <summary>Favoured actions and known spells are upserted: taken up or learnt again, the same row comes back.</summary>
    [Fact]
    public void SheetChoicesUpsertActionsAndSpells()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        var spell = save.Db.Spells.Add(new Spell { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, Label = "Shield", Level = 1 }).Entity;
        // A shared spell definition of the same name is what preparing links to.
        var shared = save.Db.RollDefinitions.Add(new RollDefinition { Id = Guid.CreateVersion7(), Label = "Shield", Group = ActionGroup.Spell }).Entity;
        var first = SheetChoices.TakeUp(save.Db, ana.Id, ActionGroup.MainOther, FavoredActionKind.Utility, "Dash");
        save.Db.SaveChanges();
        var again = SheetChoices.TakeUp(save.Db, ana.Id, ActionGroup.Bonus, FavoredActionKind.Utility, "Dash");
        Assert.Same(first, again);
        Assert.Equal(ActionGroup.Bonus, again.ActionGroup);

        var known = SheetChoices.Learn(save.Db, ana.Id, spell.Id);
        SheetChoices.Prepare(save.Db, ana.Id, spell.Id, true);
        Assert.Equal((true, (Guid?)shared.Id), (known.Prepared, known.RollDefinitionId));
        SheetChoices.Unlearn(save.Db, ana.Id, spell.Id);
        save.Db.SaveChanges();
        Assert.Empty(save.Open().KnownSpells.Where(k => k.ActorId == ana.Id));

        Assert.Same(known, SheetChoices.Learn(save.Db, ana.Id, spell.Id));
        Assert.Equal((false, (DateTime?)null), (known.Prepared, known.DeletedUtc));
    }

    /// <summary>Own rows beat shared ones; the report names the bands, the gap and the overlap.</summary>
    [Fact]
    public void ActorValuesAnswerALevelAndReportGapsAndOverlaps()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        void Row(Guid? actorId, int min, int max, int value) => save.Db.ActorValues.Add(new ActorValue
            { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, ActorId = actorId, Label = "Rage", MinLookup = min, MaxLookup = max, LookupValue = value });
        Row(null, 1, 4, 2);
        Row(ana.Id, 3, 8, 3);
        Row(ana.Id, 10, 20, 4);
        save.Db.SaveChanges();

        Assert.Equal(2, ActorValues.ValueFor(save.Db, ana.Id, "Rage", 2));
        Assert.Equal(3, ActorValues.ValueFor(save.Db, ana.Id, "Rage", 4));
        Assert.Null(ActorValues.ValueFor(save.Db, ana.Id, "Rage", 9));

        var report = ActorValues.Examine(save.Db, ana.Id, "Rage");
        Assert.Equal([new LookupBand(1, 2, 2, true), new LookupBand(3, 8, 3, false), new LookupBand(10, 20, 4, false)], report.Bands);
        Assert.Equal([new LookupGap(9, 9)], report.Gaps);
        Assert.Equal(LookupRule.OwnBeatsShared, Assert.Single(report.Overlaps).Rule);
        Assert.Contains("No answer at 9", ActorValues.Describe(report));
    }
}
