/*
 * Maps the game's domain types to tables, seeds their fixed rows, and stamps rows that replicate
 * to peers as they are saved. Saves pass through StampSyncedRows, which marks each added or
 * modified ISyncable row with the next value of Clock and with NodeId. The stamping is skipped
 * while IsApplyingRemoteChanges is set, so rows copied in from a peer keep the stamps they arrived
 * with. OnModelCreating links every table by foreign key property alone, gives most label indexes
 * a filter that ignores soft-deleted rows, adds the soft-delete query filters, and then renames
 * everything not named explicitly to snake_case. SyncedEntityTypes reads the finished model to
 * list the types that replicate.
 */
using System.Linq;
using GameAccountant.Data.Sync;
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace GameAccountant.Data;

/// <summary>
/// The game's persistence context - one SQLite file per machine.
/// Soft-deleted rows are hidden by a query filter on every table, and every
/// table and column not named explicitly is folded to snake_case.
/// </summary>
public class GameDb : DbContext
{
    /// <summary>This machine's clock. <c>init</c> so callers - tests above all -
    /// hand in a clock they own.</summary>
    public SyncClock Clock { get; init; } = new();

    /// <summary>
    /// Options come from the caller, so the provider and the database file are chosen where the
    /// context is built, not here.
    /// </summary>
    public GameDb(DbContextOptions<GameDb> options) : base(options)
    {
    }

    /// <summary>
    /// Each set is expression-bodied, so every read calls Set&lt;T&gt;() again rather than
    /// returning a stored field. Every type listed in these groups is also configured in
    /// OnModelCreating below.
    /// </summary>
    public DbSet<Campaign> Campaigns => Set<Campaign>();
    public DbSet<Ruleset> Rulesets => Set<Ruleset>();

    public DbSet<Calendar> Calendars => Set<Calendar>();
    public DbSet<CalendarMonth> CalendarMonths => Set<CalendarMonth>();
    public DbSet<CalendarWeekday> CalendarWeekdays => Set<CalendarWeekday>();
    public DbSet<TimeAdjustmentCommand> TimeAdjustmentCommands => Set<TimeAdjustmentCommand>();
    public DbSet<GameEvent> GameEvents => Set<GameEvent>();
    public DbSet<GameEventType> GameEventTypes => Set<GameEventType>();

    public DbSet<ActorType> ActorTypes => Set<ActorType>();
    public DbSet<Actor> Actors => Set<Actor>();
    public DbSet<ActorClass> ActorClasses => Set<ActorClass>();
    public DbSet<GameCharacter> GameCharacters => Set<GameCharacter>();
    public DbSet<Monster> Monsters => Set<Monster>();
    public DbSet<CharacterProfile> CharacterProfiles => Set<CharacterProfile>();
    public DbSet<LevelStats> LevelStats => Set<LevelStats>();
    public DbSet<CreatureType> CreatureTypes => Set<CreatureType>();
    public DbSet<Alignment> Alignments => Set<Alignment>();

    public DbSet<CampaignAbility> CampaignAbilities => Set<CampaignAbility>();
    public DbSet<ClassFeature> ClassFeatures => Set<ClassFeature>();
    public DbSet<ActorAbility> ActorAbilities => Set<ActorAbility>();
    public DbSet<WeaponMastery> WeaponMasteries => Set<WeaponMastery>();
    public DbSet<ActorSkill> ActorSkills => Set<ActorSkill>();
    public DbSet<ActorValue> ActorValues => Set<ActorValue>();
    public DbSet<RollDefinition> RollDefinitions => Set<RollDefinition>();
    public DbSet<RollPart> RollParts => Set<RollPart>();
    public DbSet<FavoredAction> FavoredActions => Set<FavoredAction>();

    public DbSet<Condition> Conditions => Set<Condition>();
    public DbSet<ActorCondition> ActorConditions => Set<ActorCondition>();
    public DbSet<Counter> Counters => Set<Counter>();
    public DbSet<CounterResetType> CounterResetTypes => Set<CounterResetType>();
    public DbSet<ActiveEffect> ActiveEffects => Set<ActiveEffect>();

    public DbSet<Spell> Spells => Set<Spell>();
    public DbSet<KnownSpell> KnownSpells => Set<KnownSpell>();

    public DbSet<MonetaryItem> MonetaryItems => Set<MonetaryItem>();
    public DbSet<AvailableItem> AvailableItems => Set<AvailableItem>();
    public DbSet<MagicItem> MagicItems => Set<MagicItem>();
    public DbSet<InventoryItem> InventoryItems => Set<InventoryItem>();
    public DbSet<BankAsset> BankAssets => Set<BankAsset>();
    public DbSet<BankTransaction> BankTransactions => Set<BankTransaction>();
    public DbSet<Vendor> Vendors => Set<Vendor>();

    public DbSet<Encounter> Encounters => Set<Encounter>();
    public DbSet<EncounterActor> EncounterActors => Set<EncounterActor>();
    public DbSet<EncounterTurn> EncounterTurns => Set<EncounterTurn>();

    public DbSet<FeedbackEntry> FeedbackEntries => Set<FeedbackEntry>();

    /// <summary>This instance's identity on the net, stamped on every row it
    /// writes; set once at the composition root from the node's saved identity.</summary>
    public Guid NodeId { get; init; }

    /// <summary>True while rows from a peer are being written: the stamping
    /// below must not re-mark them as this node's own writes.</summary>
    public bool IsApplyingRemoteChanges { get; set; }

    /// <summary>Every entity type whose rows ride to a peer: those that
    /// implement <see cref="ISyncable"/>.</summary>
    public IReadOnlyList<IEntityType> SyncedEntityTypes =>
    [
        .. Model.GetEntityTypes().Where(t => typeof(ISyncable).IsAssignableFrom(t.ClrType)),
    ];

    /// <summary>
    /// Stamping runs before base.SaveChanges() so the stamps land in the same write as the change
    /// itself. Stamping afterwards would leave the stamped rows Modified again, as pending changes
    /// for some later save.
    /// </summary>
    public override int SaveChanges()
    {
        StampSyncedRows();
        return base.SaveChanges();
    }

    /// <summary>Stamps rows as <see cref="SaveChanges()"/> does, then writes asynchronously.</summary>
    public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess,
        CancellationToken cancellationToken = default)
    {
        // The base class routes SaveChangesAsync(CancellationToken) to this overload, so both
        // async entry points stamp before writing.
        StampSyncedRows();
        return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
    }

    /// <summary>
    /// Stamps only rows that are tracked, implement ISyncable, and are Added or Modified; Deleted
    /// and Unchanged entries keep the stamps they already carry. It shares Clock, NodeId and
    /// IsApplyingRemoteChanges with the rest of the context and must run before the base save.
    /// </summary>
    private void StampSyncedRows()
    {
        // While a peer's rows are being applied, the whole pass is skipped. Their UpdatedUtc and
        // OriginNodeId stay as the peer sent them, and the clock is not advanced for them.
        if (!IsApplyingRemoteChanges)
        {
            // Entries<ISyncable>() runs change detection first by default. A row edited through
            // plain property setters therefore already shows as Modified when it is checked here.
            foreach (var entry in ChangeTracker.Entries<ISyncable>())
            {
                // A row hidden by setting DeletedUtc is an update, not a delete, so it counts as
                // Modified and is stamped like any other edit.
                if (entry.State is EntityState.Added or EntityState.Modified)
                {
                    // Clock.Next() is called once per stamped row, in the order the tracker yields
                    // them. A save touching three rows therefore draws three values from this
                    // context's clock.
                    entry.Entity.UpdatedUtc = Clock.Next();
                    // Overwrites whatever origin the row carried, including one a caller set by
                    // hand, with this instance's NodeId.
                    entry.Entity.OriginNodeId = NodeId;
                }
            }
        }
    }

    /// <summary>
    /// Each relationship is declared as HasOne&lt;T&gt;().WithMany() with no navigation on either
    /// side, so rows link only through their foreign key properties. The DeleteBehavior chosen for
    /// each governs hard deletes only; a soft delete is an update and fires none of them. The
    /// snake_case pass must stay last, because it decides what to rename by checking which names
    /// the calls above set explicitly.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Ruleset>(e =>
        {
            // Self-reference through ParentRulesetId with the default delete behavior; the seeds
            // below use it to build a tree of rulesets.
            e.HasOne<Ruleset>().WithMany().HasForeignKey(r => r.ParentRulesetId);
            // The filter text is raw SQL that names the column literally, so a soft-deleted
            // ruleset frees its label for reuse. The name must match the one the snake_case pass
            // gives DeletedUtc.
            e.HasIndex(r => r.Label).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // Seeded rows carry fixed ids so migrations can insert, update or remove them by key.
            // The parent links give a tree three levels deep: four rows sit under
            // Ruleset.Open5eId, that row sits under Ruleset.SrdId, and Ruleset.SrdId and
            // Ruleset.HomeBrewId have no parent.
            e.HasData(new Ruleset
            {
                Id = Ruleset.SrdId,
                Label = "SRD",
                Version = "5.2.1",
                RulesetUrl = "https://www.dndbeyond.com/srd",
                Description = "The System Reference Document 5.2.1 - the material this app ships.",
            }, new Ruleset
            {
                Id = Ruleset.Open5eId,
                ParentRulesetId = Ruleset.SrdId,
                Label = "Open5e",
                RulesetUrl = "https://open5e.com",
                Description = "open5e.com's library - a superset of the SRD 5.2.1, an "
                    + "alternative source for a new campaign.",
            }, new Ruleset
            {
                Id = Ruleset.HomeBrewId,
                Label = "HomeBrew",
                Description = "The table's own material, minted rather than copied.",
            }, new Ruleset
            {
                Id = Ruleset.TomeOfBeasts1Id,
                ParentRulesetId = Ruleset.Open5eId,
                Label = "Tome of Beasts 1 (2023 Edition)",
                RulesetUrl = "https://koboldpress.com",
                Description = "Kobold Press's first bestiary, in its 2023 edition.",
            }, new Ruleset
            {
                Id = Ruleset.TomeOfBeasts2Id,
                ParentRulesetId = Ruleset.Open5eId,
                Label = "Tome of Beasts 2",
                RulesetUrl = "https://koboldpress.com",
                Description = "Kobold Press's second bestiary.",
            }, new Ruleset
            {
                Id = Ruleset.TomeOfBeasts3Id,
                ParentRulesetId = Ruleset.Open5eId,
                Label = "Tome of Beasts 3",
                RulesetUrl = "https://koboldpress.com",
                Description = "Kobold Press's third bestiary.",
            }, new Ruleset
            {
                Id = Ruleset.CreatureCodexId,
                ParentRulesetId = Ruleset.Open5eId,
                Label = "Creature Codex",
                RulesetUrl = "https://koboldpress.com",
                Description = "Kobold Press's Creature Codex bestiary.",
            });
        });

        modelBuilder.Entity<Campaign>(e =>
        {
            // Labels are unique only among live campaigns, so a soft-deleted campaign's label can
            // be reused.
            e.HasIndex(c => c.Label).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
            // A campaign's floor: deleting the ruleset outright would strand
            // that campaign - refuse instead.
            e.HasOne<Ruleset>().WithMany().HasForeignKey(c => c.RulesetId)
                .OnDelete(DeleteBehavior.Restrict);

            // Two seeded campaigns are flagged IsBaseline, and each points at the ruleset of the
            // same name. The other three use Ruleset.SrdId, and only the Sunday row names a
            // calendar, through its own CalendarId column.
            e.HasData(new Campaign
            {
                Id = Campaign.SrdId, Label = "SRD", IsBaseline = true,
                RulesetId = Ruleset.SrdId,
                Description = "The shared material every campaign draws on.",
            }, new Campaign
            {
                Id = Campaign.Open5eId, Label = "Open5e", IsBaseline = true,
                RulesetId = Ruleset.Open5eId,
                Description = "open5e.com's library as a source: a superset of the SRD 5.2.1, "
                    + "transcribed into a campaign founded from it.",
            }, new Campaign { Id = Campaign.SundayId, Label = "Sunday",
                RulesetId = Ruleset.SrdId, CalendarId = CalendarSeed.CommonReckoningId },
              new Campaign { Id = Campaign.WednesdayId, Label = "Wednesday",
                RulesetId = Ruleset.SrdId },
              new Campaign { Id = Campaign.BowlWarsId, Label = "BowlWars",
                RulesetId = Ruleset.SrdId });
        });

        modelBuilder.Entity<Calendar>(e =>
        {
            // The name is given explicitly, so the snake_case pass leaves it alone; the same
            // applies to the month and weekday tables below.
            e.ToTable("gt_calendar");
            // This link runs from calendar to campaign. It is separate from the CalendarId a
            // campaign row may carry.
            e.HasOne<Campaign>().WithMany().HasForeignKey(c => c.CampaignId);
            // No campaign carries more than one live calendar.
            e.HasIndex(c => c.CampaignId).IsUnique().HasFilter("\"deleted_utc\" IS NULL");

            // CalendarSeed supplies the calendar row here and its months and weekdays below. Their
            // CalendarId values must name this row for the foreign keys to hold when the seed is
            // applied.
            e.HasData(CalendarSeed.Row);
        });

        modelBuilder.Entity<CalendarMonth>(e =>
        {
            e.ToTable("gt_month");
            // The CalendarId column is renamed explicitly to carry the gt_ prefix. Because it is
            // Explicit, the snake_case pass skips it instead of deriving the name from the
            // property.
            e.Property<Guid>(nameof(CalendarMonth.CalendarId)).HasColumnName("gt_calendar_id");
            // Months go with their calendar on a hard delete.
            e.HasOne<Calendar>().WithMany().HasForeignKey(m => m.CalendarId)
                .OnDelete(DeleteBehavior.Cascade);
            // One month per MonthNum within a calendar. The index has no filter, so a soft-deleted
            // month still holds its number.
            e.HasIndex(nameof(CalendarMonth.CalendarId), nameof(CalendarMonth.MonthNum)).IsUnique();

            e.HasData(CalendarSeed.Months);
        });

        modelBuilder.Entity<CalendarWeekday>(e =>
        {
            e.ToTable("gt_weekday");
            // The same explicit column name as the month table, so the month and weekday rows name
            // their calendar the same way.
            e.Property<Guid>(nameof(CalendarWeekday.CalendarId)).HasColumnName("gt_calendar_id");
            e.HasOne<Calendar>().WithMany().HasForeignKey(w => w.CalendarId)
                .OnDelete(DeleteBehavior.Cascade);
            // One weekday per DayNum within a calendar; as with months, soft-deleted rows still
            // count.
            e.HasIndex(nameof(CalendarWeekday.CalendarId), nameof(CalendarWeekday.DayNum)).IsUnique();

            e.HasData(CalendarSeed.Weekdays);
        });

        // ActorType before Actor: Actors point at these rows.

        modelBuilder.Entity<ActorType>(e => e.HasData(
            new ActorType { Id = ActorType.PlayerCharacterId, Label = "Player Character" },
            new ActorType { Id = ActorType.NonPlayerCharacterId, Label = "Non-Player Character" },
            new ActorType { Id = ActorType.MonsterId, Label = "Monster" }));

        modelBuilder.Entity<Actor>(e =>
        {
            // Points at one of the three ActorType rows seeded just above, with the default delete
            // behavior.
            e.HasOne<ActorType>().WithMany().HasForeignKey(a => a.ActorTypeId);
            // Restrict: a campaign that still has actor rows, soft-deleted or not, cannot be
            // hard-deleted. The database refuses the delete instead of cascading it.
            e.HasOne<Campaign>().WithMany().HasForeignKey(a => a.CampaignId)
                .OnDelete(DeleteBehavior.Restrict);
            // Unique per campaign among live actors, so two campaigns may each have an actor with
            // the same label.
            e.HasIndex(a => new { a.CampaignId, a.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // Two seeded player characters in the Sunday campaign. The GameCharacter seeds below
            // repeat these ids as ActorId, so changing one means changing the other.
            e.HasData(new Actor
            {
                Id = Guid.Parse("40000000-0000-0000-0000-000000000001"), ActorTypeId = ActorType.PlayerCharacterId,
                CampaignId = Campaign.SundayId, Label = "Boudicca", HpMax = 45,
            }, new Actor
            {
                Id = Guid.Parse("40000000-0000-0000-0000-000000000002"), ActorTypeId = ActorType.PlayerCharacterId,
                CampaignId = Campaign.SundayId, Label = "Mr. Jebb", HpMax = 29,
            });
        });

        modelBuilder.Entity<GameCharacter>(e =>
        {
            // One-to-one with Actor; the character row goes with its actor on a hard delete.
            e.HasOne<Actor>().WithOne().HasForeignKey<GameCharacter>(g => g.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // SetNull, not Cascade: deleting a class must not take its
            // characters with it.
            e.HasOne<ActorClass>().WithMany().HasForeignKey(g => g.ClassId)
                .OnDelete(DeleteBehavior.SetNull);
            // Backs the one-to-one link. It has no filter, so even a soft-deleted character keeps
            // its actor from getting a second one.
            e.HasIndex(g => g.ActorId).IsUnique();

            // Each ActorId repeats an actor seed id from above, which pairs each character with
            // its actor row.
            e.HasData(new GameCharacter
            {
                Id = Guid.Parse("41000000-0000-0000-0000-000000000001"),
                ActorId = Guid.Parse("40000000-0000-0000-0000-000000000001"),
                FullName = "Boudicca", PlayerName = "Player One",
            }, new GameCharacter
            {
                Id = Guid.Parse("41000000-0000-0000-0000-000000000002"),
                ActorId = Guid.Parse("40000000-0000-0000-0000-000000000002"),
                FullName = "Mr. Jebb", PlayerName = "Player One",
            });
        });

        modelBuilder.Entity<LevelStats>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(s => s.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // One row per Ordinal for each actor. The index has no filter, so a soft-deleted level
            // row still holds its ordinal.
            e.HasIndex(s => new { s.ActorId, s.Ordinal }).IsUnique();
        });

        modelBuilder.Entity<CharacterProfile>(e =>
        {
            // One-to-one with GameCharacter; the profile is removed with its character on a hard
            // delete.
            e.HasOne<GameCharacter>().WithOne().HasForeignKey<CharacterProfile>(p => p.CharacterId)
                .OnDelete(DeleteBehavior.Cascade);
            // Unlike the GameCharacter index, this one is filtered, so once a profile is
            // soft-deleted the character may be given a new one.
            e.HasIndex(p => p.CharacterId).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<CampaignAbility>(e =>
        {
            // The table name is explicit rather than derived from the class name.
            e.ToTable("ability");
            // Abilities defined for a campaign go with that campaign on a hard delete.
            e.HasOne<Campaign>().WithMany().HasForeignKey(a => a.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasIndex(a => new { a.CampaignId, a.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        // HitDie is stored on every row. Each seeded subclass carries the same value as its
        // parent, for example 12 on both the Barbarian row and Path of the Berserker.
        modelBuilder.Entity<ActorClass>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(c => c.CampaignId);
            // Subclasses point at their parent class in the same table through ParentClassId; the
            // twelve base classes seeded below leave it unset.
            e.HasOne<ActorClass>().WithMany().HasForeignKey(c => c.ParentClassId);
            // Unique per campaign among live classes. The seeds set no CampaignId, so they all
            // share one CampaignId value and their labels must differ from one another.
            e.HasIndex(c => new { c.CampaignId, c.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // The twelve classes first, then one subclass for each.
            e.HasData(
                new ActorClass { Id = ActorClass.BarbarianId, Label = "Barbarian", HitDie = 12,
                    DescriptionMd = "A fierce warrior whose rage carries blows armour was not built for." },
                new ActorClass { Id = ActorClass.BardId, Label = "Bard", HitDie = 8,
                    DescriptionMd = "A magician whose instrument is the spell and whose spell is the song." },
                new ActorClass { Id = ActorClass.ClericId, Label = "Cleric", HitDie = 8,
                    DescriptionMd = "A priest whose god answers, visibly, and sometimes with fire." },
                new ActorClass { Id = ActorClass.DruidId, Label = "Druid", HitDie = 8,
                    DescriptionMd = "A keeper of the wild who can borrow its shapes as well as its storms." },
                new ActorClass { Id = ActorClass.FighterId, Label = "Fighter", HitDie = 10,
                    DescriptionMd = "A master of weapons, armour, and the space between two people." },
                new ActorClass { Id = ActorClass.MonkId, Label = "Monk", HitDie = 8,
                    DescriptionMd = "A disciplined striker whose body outpaces most arsenals." },
                new ActorClass { Id = ActorClass.PaladinId, Label = "Paladin", HitDie = 10,
                    DescriptionMd = "A sworn knight whose oath is a weapon and a shield at once." },
                new ActorClass { Id = ActorClass.RangerId, Label = "Ranger", HitDie = 10,
                    DescriptionMd = "A hunter at the map's edge, half tracker and half spellcaster." },
                new ActorClass { Id = ActorClass.RogueId, Label = "Rogue", HitDie = 8,
                    DescriptionMd = "A specialist in going unnoticed, and in the one precise blow." },
                new ActorClass { Id = ActorClass.SorcererId, Label = "Sorcerer", HitDie = 6,
                    DescriptionMd = "A caster whose magic is inherited, not studied, and shows it." },
                new ActorClass { Id = ActorClass.WarlockId, Label = "Warlock", HitDie = 8,
                    DescriptionMd = "A caster whose power is borrowed from something that keeps accounts." },
                new ActorClass { Id = ActorClass.WizardId, Label = "Wizard", HitDie = 6,
                    DescriptionMd = "A scholar of magic, carrying a library into places that burn them." },
                new ActorClass { Id = ActorClass.BerserkerId, ParentClassId = ActorClass.BarbarianId,
                    Label = "Path of the Berserker", HitDie = 12,
                    DescriptionMd = "A barbarian whose rage stopped asking permission." },
                new ActorClass { Id = ActorClass.LoreId, ParentClassId = ActorClass.BardId,
                    Label = "College of Lore", HitDie = 8,
                    DescriptionMd = "A bard who collects secrets the way others collect coin." },
                new ActorClass { Id = ActorClass.LifeDomainId, ParentClassId = ActorClass.ClericId,
                    Label = "Life Domain", HitDie = 8,
                    DescriptionMd = "A cleric whose god is most visible in the wounds that close." },
                new ActorClass { Id = ActorClass.LandId, ParentClassId = ActorClass.DruidId,
                    Label = "Circle of the Land", HitDie = 8,
                    DescriptionMd = "A druid whose magic is drawn from wherever they are standing." },
                new ActorClass { Id = ActorClass.ChampionId, ParentClassId = ActorClass.FighterId,
                    Label = "Champion", HitDie = 10,
                    DescriptionMd = "A fighter who wins by hitting harder, more often, on purpose." },
                new ActorClass { Id = ActorClass.OpenHandId, ParentClassId = ActorClass.MonkId,
                    Label = "Warrior of the Open Hand", HitDie = 8,
                    DescriptionMd = "A monk for whom an empty hand is the whole armoury." },
                new ActorClass { Id = ActorClass.DevotionId, ParentClassId = ActorClass.PaladinId,
                    Label = "Oath of Devotion", HitDie = 10,
                    DescriptionMd = "A paladin sworn to the oldest promises: honesty, courage, mercy." },
                new ActorClass { Id = ActorClass.HunterId, ParentClassId = ActorClass.RangerId,
                    Label = "Hunter", HitDie = 10,
                    DescriptionMd = "A ranger who has made a study of ending particular things." },
                new ActorClass { Id = ActorClass.ThiefId, ParentClassId = ActorClass.RogueId,
                    Label = "Thief", HitDie = 8,
                    DescriptionMd = "A rogue whose hands are faster than most people's decisions." },
                new ActorClass { Id = ActorClass.DraconicId, ParentClassId = ActorClass.SorcererId,
                    Label = "Draconic Sorcery", HitDie = 6,
                    DescriptionMd = "A sorcerer whose bloodline remembers wings and fire." },
                new ActorClass { Id = ActorClass.FiendId, ParentClassId = ActorClass.WarlockId,
                    Label = "Fiend Patron", HitDie = 8,
                    DescriptionMd = "A warlock whose lender is exactly who you fear it is." },
                new ActorClass { Id = ActorClass.EvokerId, ParentClassId = ActorClass.WizardId,
                    Label = "Evoker", HitDie = 6,
                    DescriptionMd = "A wizard who studies the part of magic that explodes." });
        });

        modelBuilder.Entity<ClassFeature>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(f => f.CampaignId);
            // Features go with their class on a hard delete.
            e.HasOne<ActorClass>().WithMany().HasForeignKey(f => f.ActorClassId)
                .OnDelete(DeleteBehavior.Cascade);
            // A label may repeat across levels of one class, for example the same label at levels
            // 5 and 11 is two rows. The full triple must still be unique among live rows.
            e.HasIndex(f => new { f.ActorClassId, f.Label, f.Level }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<ActorAbility>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(a => a.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // The row is removed on a hard delete of either its actor or the CampaignAbility it
            // refers to.
            e.HasOne<CampaignAbility>().WithMany().HasForeignKey(a => a.AbilityId)
                .OnDelete(DeleteBehavior.Cascade);
            // One row per actor and ability, counting soft-deleted rows too.
            e.HasIndex(a => new { a.ActorId, a.AbilityId }).IsUnique();
        });

        modelBuilder.Entity<WeaponMastery>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(m => m.CampaignId);
            // Unique per campaign among live rows. The eight seeds set no CampaignId and take
            // sequential ids in the order they are listed.
            e.HasIndex(m => new { m.CampaignId, m.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // The SRD 5.2.1's eight masteries, in alphabetical order.
            e.HasData(
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000001"), Label = "Cleave",
                    Description = "You might be able to cleave, if you hit and another target "
                        + "is within 5 feet of the original target." },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000002"), Label = "Graze",
                    Description = "Target takes 3 HP damage on a miss" },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000003"), Label = "Nick",
                    Description = "Make the Light weapon extra attack during your Attack action "
                        + "instead of as a bonus action" },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000004"), Label = "Push",
                    Description = "Push a Large or smaller creature up to 10 feet away." },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000005"), Label = "Sap",
                    Description = "Target has disadvantage on its next attack roll." },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000006"), Label = "Slow",
                    Description = "Reduce target's speed by 10 feet." },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000007"), Label = "Topple",
                    Description = "Target must make a Constitution saving throw or fall Prone." },
                new WeaponMastery { Id = Guid.Parse("20000000-0000-0000-0000-000000000008"), Label = "Vex",
                    Description = "Gain Advantage on your next attack roll against this target." });
        });

        modelBuilder.Entity<CreatureType>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(t => t.CampaignId);
            e.HasIndex(t => new { t.CampaignId, t.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // Each label's id comes from its zero-based position, formatted as two lowercase hex
            // digits after adding one. Aberration at 0 gets suffix 01, and Undead at 13 gets 0e.
            // Reordering the list or inserting a label moves the id of every later label.
            e.HasData(new[]
                {
                    "Aberration", "Beast", "Celestial", "Construct", "Dragon", "Elemental", "Fey",
                    "Fiend", "Giant", "Humanoid", "Monstrosity", "Ooze", "Plant", "Undead",
                }
                .Select((label, at) => new CreatureType
                {
                    Id = Guid.Parse($"b5000000-0000-0000-0000-0000000000{at + 1:x2}"),
                    Label = label,
                })
                .ToArray());
        });

        modelBuilder.Entity<Alignment>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(a => a.CampaignId);
            e.HasIndex(a => new { a.CampaignId, a.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // Same id scheme as creature types: Lawful Good at 0 gets suffix 01, and Unaligned at
            // 9 gets 0a. The order of the list is what fixes each seeded key.
            e.HasData(new[]
                {
                    "Lawful Good", "Neutral Good", "Chaotic Good", "Lawful Neutral", "Neutral",
                    "Chaotic Neutral", "Lawful Evil", "Neutral Evil", "Chaotic Evil", "Unaligned",
                }
                .Select((label, at) => new Alignment
                {
                    Id = Guid.Parse($"b6000000-0000-0000-0000-0000000000{at + 1:x2}"),
                    Label = label,
                })
                .ToArray());
        });

        modelBuilder.Entity<Monster>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(m => m.CampaignId);
            // The creature type link keeps the default delete behavior; only the two links below
            // clear themselves.
            e.HasOne<CreatureType>().WithMany().HasForeignKey(m => m.CreatureTypeId);
            // Alignment and Ruleset links are cleared, not cascaded, so a monster outlives the
            // hard delete of either one.
            e.HasOne<Alignment>().WithMany().HasForeignKey(m => m.AlignmentId)
                .OnDelete(DeleteBehavior.SetNull);
            e.HasOne<Ruleset>().WithMany().HasForeignKey(m => m.RulesetId)
                .OnDelete(DeleteBehavior.SetNull);
            // Unique per campaign among live monsters.
            e.HasIndex(m => new { m.CampaignId, m.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<ActorSkill>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(s => s.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // One row per skill name for each actor, counting soft-deleted rows too.
            e.HasIndex(s => new { s.ActorId, s.SkillName }).IsUnique();
        });

        modelBuilder.Entity<RollDefinition>(e =>
        {
            // A definition can name an actor or a monster through separate foreign keys, and a
            // hard delete of either owner removes it.
            e.HasOne<Actor>().WithMany().HasForeignKey(d => d.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasOne<Monster>().WithMany().HasForeignKey(d => d.MonsterId)
                .OnDelete(DeleteBehavior.Cascade);
            // A plain index for finding a monster's definitions; the unique index below leads with
            // ActorId and does not cover MonsterId.
            e.HasIndex(d => d.MonsterId);
            // Unique per actor among live definitions.
            e.HasIndex(d => new { d.ActorId, d.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<RollPart>(e =>
        {
            // Parts are removed with their definition on a hard delete.
            e.HasOne<RollDefinition>().WithMany().HasForeignKey(p => p.RollDefinitionId)
                .OnDelete(DeleteBehavior.Cascade);
            // A definition's parts are read together, every time; the index
            // serves that as well as the foreign key itself.
            e.HasIndex(p => p.RollDefinitionId);
        });

        modelBuilder.Entity<FavoredAction>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(a => a.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // Clearing RollDefinitionId keeps the favored action when its roll definition is
            // hard-deleted.
            e.HasOne<RollDefinition>().WithMany().HasForeignKey(a => a.RollDefinitionId)
                .OnDelete(DeleteBehavior.SetNull);
            // Unique per actor among live favored actions.
            e.HasIndex(a => new { a.ActorId, a.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<Condition>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(c => c.CampaignId);
            // Unique per campaign among live conditions.
            e.HasIndex(c => new { c.CampaignId, c.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<ActorCondition>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(a => a.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasOne<Condition>().WithMany().HasForeignKey(a => a.ConditionId)
                .OnDelete(DeleteBehavior.Cascade);
            // At most one row per actor and condition, counting soft-deleted rows too.
            e.HasIndex(a => new { a.ActorId, a.ConditionId }).IsUnique();
        });

        modelBuilder.Entity<Spell>(e =>
        {
            // Spells go with their campaign on a hard delete.
            e.HasOne<Campaign>().WithMany().HasForeignKey(s => s.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
            // Unique per campaign among live spells.
            e.HasIndex(s => new { s.CampaignId, s.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<KnownSpell>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(k => k.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasOne<Spell>().WithMany().HasForeignKey(k => k.SpellId)
                .OnDelete(DeleteBehavior.Cascade);
            // Losing the roll definition or the spellbook inventory item clears that link but
            // keeps the known spell.
            e.HasOne<RollDefinition>().WithMany().HasForeignKey(k => k.RollDefinitionId)
                .OnDelete(DeleteBehavior.SetNull);
            e.HasOne<InventoryItem>().WithMany().HasForeignKey(k => k.SpellbookId)
                .OnDelete(DeleteBehavior.SetNull);
            // Filtered, so a spell can be added again to the same actor once the earlier row is
            // soft-deleted.
            e.HasIndex(k => new { k.ActorId, k.SpellId }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<AvailableItem>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(i => i.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
            // The magic item link is cleared, not cascaded, when that magic item is hard-deleted.
            e.HasOne<MagicItem>().WithMany().HasForeignKey(i => i.MagicItemId)
                .OnDelete(DeleteBehavior.SetNull);
            // Unique per campaign among live rows.
            e.HasIndex(i => new { i.CampaignId, i.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<MagicItem>(e =>
        {
            // Only the campaign link and its cascade are configured for magic items; there is no
            // label index.
            e.HasOne<Campaign>().WithMany().HasForeignKey(m => m.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
        });

        modelBuilder.Entity<InventoryItem>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(i => i.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasOne<MagicItem>().WithMany().HasForeignKey(i => i.MagicItemId)
                .OnDelete(DeleteBehavior.SetNull);
            // The counter link is cleared when the counter is hard-deleted. KnownSpell.SpellbookId
            // also points into this table.
            e.HasOne<Counter>().WithMany().HasForeignKey(i => i.CounterId)
                .OnDelete(DeleteBehavior.SetNull);
            // Unique per actor among live inventory rows.
            e.HasIndex(i => new { i.ActorId, i.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<Vendor>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(v => v.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // At most one live vendor row per actor.
            e.HasIndex(v => v.ActorId).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        modelBuilder.Entity<Encounter>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(n => n.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
            // A plain index on CampaignId for listing a campaign's encounters.
            e.HasIndex(n => n.CampaignId);
        });

        modelBuilder.Entity<EncounterActor>(e =>
        {
            e.HasOne<Encounter>().WithMany().HasForeignKey(a => a.EncounterId)
                .OnDelete(DeleteBehavior.Cascade);
            // A hard-deleted actor leaves its roster row in place with ActorId cleared, so the
            // number of rows in the encounter stays the same.
            e.HasOne<Actor>().WithMany().HasForeignKey(a => a.ActorId)
                .OnDelete(DeleteBehavior.SetNull);
            // A roster's actors are read together, every time; the index
            // serves that as well as the foreign key itself.
            e.HasIndex(a => a.EncounterId);
        });

        modelBuilder.Entity<TimeAdjustmentCommand>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(c => c.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
            // A plain index on CampaignId; commands go with their campaign on a hard delete.
            e.HasIndex(c => c.CampaignId);
        });

        modelBuilder.Entity<EncounterTurn>(e =>
        {
            e.HasOne<Encounter>().WithMany().HasForeignKey(t => t.EncounterId)
                .OnDelete(DeleteBehavior.Cascade);
            // As with the roster, a turn survives the hard delete of its actor with ActorId
            // cleared.
            e.HasOne<Actor>().WithMany().HasForeignKey(t => t.ActorId)
                .OnDelete(DeleteBehavior.SetNull);
            e.HasIndex(t => t.EncounterId);
        });

        modelBuilder.Entity<ActiveEffect>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(a => a.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // An effect tied to an encounter survives that encounter's hard delete with
            // EncounterId cleared; it goes with its actor, though.
            e.HasOne<Encounter>().WithMany().HasForeignKey(a => a.EncounterId)
                .OnDelete(DeleteBehavior.SetNull);
            // Not unique, so an actor may carry two live effects with the same label.
            e.HasIndex(a => new { a.ActorId, a.Label });
        });

        // After Campaign: GameEventType.CampaignId points at it.

        modelBuilder.Entity<GameEventType>(e =>
        {
            e.HasOne<Campaign>().WithMany().HasForeignKey(t => t.CampaignId);
            // Types nest through ParentId; hard-deleting a parent clears the child's link instead
            // of removing the child.
            e.HasOne<GameEventType>().WithMany().HasForeignKey(t => t.ParentId)
                .OnDelete(DeleteBehavior.SetNull);
            e.HasIndex(t => new { t.CampaignId, t.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // The one seeded type, under the fixed id GameEventType.ActionId; it sets no
            // CampaignId.
            e.HasData(new GameEventType
            {
                Id = GameEventType.ActionId,
                Label = "Action",
                B20Message = string.Empty,
            });
        });

        modelBuilder.Entity<GameEvent>(e =>
        {
            // Events go with their campaign on a hard delete.
            e.HasOne<Campaign>().WithMany().HasForeignKey(g => g.CampaignId)
                .OnDelete(DeleteBehavior.Cascade);
            // The encounter, actor and type links are each cleared rather than cascaded, so an
            // event outlives any of them.
            e.HasOne<Encounter>().WithMany().HasForeignKey(g => g.EncounterId)
                .OnDelete(DeleteBehavior.SetNull);
            e.HasOne<Actor>().WithMany().HasForeignKey(g => g.ActorId)
                .OnDelete(DeleteBehavior.SetNull);
            e.HasOne<GameEventType>().WithMany().HasForeignKey(g => g.GameEventTypeId)
                .OnDelete(DeleteBehavior.SetNull);
            // Indexes for listing events by campaign and by actor.
            e.HasIndex(g => g.CampaignId);
            e.HasIndex(g => g.ActorId);
        });

        // Only the table name is configured, which keeps this table out of the snake_case
        // renaming; its soft-delete filter is set with the others below.
        modelBuilder.Entity<FeedbackEntry>(e => e.ToTable("feedback"));

        modelBuilder.Entity<ActorValue>(e =>
        {
            e.ToTable("actor_values");
            // Restrict on the campaign but Cascade on the actor: a campaign that still holds value
            // rows cannot be hard-deleted, while an actor's values go with the actor.
            e.HasOne<Campaign>().WithMany().HasForeignKey(v => v.CampaignId)
                .OnDelete(DeleteBehavior.Restrict);
            e.HasOne<Actor>().WithMany().HasForeignKey(v => v.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // Not unique, so the same label may appear more than once for one actor in one
            // campaign.
            e.HasIndex(v => new { v.CampaignId, v.ActorId, v.Label });
        });

        modelBuilder.Entity<MonetaryItem>(e =>
        {
            // Unique across the whole table among live rows; denominations have no campaign.
            e.HasIndex(m => m.Label).IsUnique().HasFilter("\"deleted_utc\" IS NULL");

            // CopperValue converts each denomination to copper. For example, 3 gp is 3 × 100 = 300
            // cp, and 1 pp is 1000 / 100 = 10 gp.
            e.HasData(
                // cp, sp, ep, gp, pp: denominated in copper.
                new MonetaryItem { Id = MonetaryItem.CopperId, Label = "Copper",
                    Abbreviation = "cp", CopperValue = 1 },
                new MonetaryItem { Id = MonetaryItem.SilverId, Label = "Silver",
                    Abbreviation = "sp", CopperValue = 10 },
                new MonetaryItem { Id = MonetaryItem.ElectrumId, Label = "Electrum",
                    Abbreviation = "ep", CopperValue = 50 },
                new MonetaryItem { Id = MonetaryItem.GoldId, Label = "Gold",
                    Abbreviation = "gp", CopperValue = 100 },
                new MonetaryItem { Id = MonetaryItem.PlatinumId, Label = "Platinum",
                    Abbreviation = "pp", CopperValue = 1000 });
        });

        modelBuilder.Entity<BankAsset>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(a => a.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasOne<MonetaryItem>().WithMany().HasForeignKey(a => a.MonetaryItemId)
                .OnDelete(DeleteBehavior.Cascade);
            // One row per actor and denomination, counting soft-deleted rows too.
            e.HasIndex(a => new { a.ActorId, a.MonetaryItemId }).IsUnique();
        });

        modelBuilder.Entity<BankTransaction>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(t => t.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            e.HasOne<MonetaryItem>().WithMany().HasForeignKey(t => t.MonetaryItemId)
                .OnDelete(DeleteBehavior.Cascade);
            // A plain index on ActorId for listing an actor's transactions.
            e.HasIndex(t => t.ActorId);
            // Not unique on the pair: spending copper and then gold within one
            // session is two rows, one per denomination.
        });

        modelBuilder.Entity<CounterResetType>(e =>
        {
            // Restrict: a campaign that still owns reset types cannot be hard-deleted.
            e.HasOne<Campaign>().WithMany().HasForeignKey(t => t.CampaignId)
                .OnDelete(DeleteBehavior.Restrict);
            // Unique per campaign, which lets the same three labels appear once under each seeded
            // campaign.
            e.HasIndex(t => new { t.CampaignId, t.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");

            // The Dawn rows set DailyAtHour and neither rest flag, while the rest rows set
            // ResetOnShort and/or ResetOnLong. For example, "Long Rest" exists twice, once under
            // Campaign.SrdId and once under Campaign.Open5eId, with different ids.
            e.HasData(
                // The SRD's three reset kinds, carried by the SRD floor.
                new CounterResetType { Id = CounterResetType.LongRestId,
                    CampaignId = Campaign.SrdId, Label = "Long Rest",
                    ResetOnLong = true, Description = "Refills when its keeper finishes a long rest." },
                new CounterResetType { Id = CounterResetType.ShortOrLongRestId,
                    CampaignId = Campaign.SrdId, Label = "Short or Long Rest",
                    ResetOnShort = true, ResetOnLong = true,
                    Description = "Refills when its keeper finishes a short or long rest." },
                new CounterResetType { Id = CounterResetType.DawnId,
                    CampaignId = Campaign.SrdId, Label = "Dawn", DailyAtHour = 6,
                    Description = "Refills daily at dawn." },
                // Mirrored under Open5e for an Open5e-founded campaign.
                new CounterResetType { Id = CounterResetType.Open5eLongRestId,
                    CampaignId = Campaign.Open5eId, Label = "Long Rest",
                    ResetOnLong = true, Description = "Refills when its keeper finishes a long rest." },
                new CounterResetType { Id = CounterResetType.Open5eShortOrLongRestId,
                    CampaignId = Campaign.Open5eId, Label = "Short or Long Rest",
                    ResetOnShort = true, ResetOnLong = true,
                    Description = "Refills when its keeper finishes a short or long rest." },
                new CounterResetType { Id = CounterResetType.Open5eDawnId,
                    CampaignId = Campaign.Open5eId, Label = "Dawn", DailyAtHour = 6,
                    Description = "Refills daily at dawn." });
        });

        modelBuilder.Entity<Counter>(e =>
        {
            e.HasOne<Actor>().WithMany().HasForeignKey(c => c.ActorId)
                .OnDelete(DeleteBehavior.Cascade);
            // A counter keeps existing with its reset type cleared when that type is hard-deleted.
            e.HasOne<CounterResetType>().WithMany().HasForeignKey(c => c.CounterResetTypeId)
                .OnDelete(DeleteBehavior.SetNull);
            // Unique per actor among live counters.
            e.HasIndex(c => new { c.ActorId, c.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");
        });

        // Soft-deleted rows stay out of every query.
        modelBuilder.Entity<Campaign>().HasQueryFilter(c => c.DeletedUtc == null);

        // A later HasQueryFilter call on the same type replaces the earlier one, so each type gets
        // exactly one call here. Queries that must see hidden rows have to opt out with
        // IgnoreQueryFilters.
        modelBuilder.Entity<ActorType>().HasQueryFilter(t => t.DeletedUtc == null);
        modelBuilder.Entity<Actor>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<GameCharacter>().HasQueryFilter(c => c.DeletedUtc == null);
        modelBuilder.Entity<LevelStats>().HasQueryFilter(s => s.DeletedUtc == null);
        modelBuilder.Entity<Calendar>().HasQueryFilter(c => c.DeletedUtc == null);
        modelBuilder.Entity<CalendarMonth>().HasQueryFilter(m => m.DeletedUtc == null);
        modelBuilder.Entity<CalendarWeekday>().HasQueryFilter(w => w.DeletedUtc == null);
        modelBuilder.Entity<CampaignAbility>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<ActorAbility>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<ActorSkill>().HasQueryFilter(s => s.DeletedUtc == null);
        modelBuilder.Entity<RollDefinition>().HasQueryFilter(d => d.DeletedUtc == null);
        modelBuilder.Entity<RollPart>().HasQueryFilter(p => p.DeletedUtc == null);
        modelBuilder.Entity<FavoredAction>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<Condition>().HasQueryFilter(c => c.DeletedUtc == null);
        modelBuilder.Entity<ActorCondition>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<Counter>().HasQueryFilter(c => c.DeletedUtc == null);
        modelBuilder.Entity<Spell>().HasQueryFilter(s => s.DeletedUtc == null);
        modelBuilder.Entity<KnownSpell>().HasQueryFilter(k => k.DeletedUtc == null);
        modelBuilder.Entity<AvailableItem>().HasQueryFilter(i => i.DeletedUtc == null);
        modelBuilder.Entity<MagicItem>().HasQueryFilter(m => m.DeletedUtc == null);
        modelBuilder.Entity<InventoryItem>().HasQueryFilter(i => i.DeletedUtc == null);
        modelBuilder.Entity<Vendor>().HasQueryFilter(v => v.DeletedUtc == null);
        modelBuilder.Entity<FeedbackEntry>().HasQueryFilter(f => f.DeletedUtc == null);
        modelBuilder.Entity<ActorValue>().HasQueryFilter(v => v.DeletedUtc == null);
        modelBuilder.Entity<CharacterProfile>().HasQueryFilter(p => p.DeletedUtc == null);
        modelBuilder.Entity<MonetaryItem>().HasQueryFilter(m => m.DeletedUtc == null);
        modelBuilder.Entity<BankAsset>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<BankTransaction>().HasQueryFilter(t => t.DeletedUtc == null);
        modelBuilder.Entity<Encounter>().HasQueryFilter(n => n.DeletedUtc == null);
        modelBuilder.Entity<EncounterActor>().HasQueryFilter(a => a.DeletedUtc == null);
        modelBuilder.Entity<EncounterTurn>().HasQueryFilter(t => t.DeletedUtc == null);
        modelBuilder.Entity<TimeAdjustmentCommand>().HasQueryFilter(c => c.DeletedUtc == null);
        modelBuilder.Entity<GameEvent>().HasQueryFilter(g => g.DeletedUtc == null);
        modelBuilder.Entity<ActiveEffect>().HasQueryFilter(e => e.DeletedUtc == null);
        modelBuilder.Entity<CounterResetType>().HasQueryFilter(t => t.DeletedUtc == null);
        modelBuilder.Entity<Ruleset>().HasQueryFilter(r => r.DeletedUtc == null);
        modelBuilder.Entity<GameEventType>().HasQueryFilter(t => t.DeletedUtc == null);
        modelBuilder.Entity<ActorClass>().HasQueryFilter(c => c.DeletedUtc == null);
        modelBuilder.Entity<ClassFeature>().HasQueryFilter(f => f.DeletedUtc == null);
        modelBuilder.Entity<WeaponMastery>().HasQueryFilter(m => m.DeletedUtc == null);
        modelBuilder.Entity<Monster>().HasQueryFilter(m => m.DeletedUtc == null);
        modelBuilder.Entity<CreatureType>().HasQueryFilter(t => t.DeletedUtc == null);
        modelBuilder.Entity<Alignment>().HasQueryFilter(a => a.DeletedUtc == null);

        // snake_case table and column names for everything not named
        // explicitly above.
        foreach (var entityType in modelBuilder.Model.GetEntityTypes())
        {
            // Reads how the table name was set. ToTable calls above count as Explicit, while names
            // from conventions or DbSet property names do not, and only the latter are rewritten.
            if (((IConventionEntityType)entityType).GetTableNameConfigurationSource()
                != ConfigurationSource.Explicit)
            {
                // Converts the CLR class name, not the DbSet property name, so a table takes its
                // name from Campaign rather than Campaigns.
                entityType.SetTableName(SnakeCase.Convert(entityType.ClrType.Name));
            }

            foreach (var property in entityType.GetProperties())
            {
                // Every mapped property, including keys and foreign keys, is renamed unless it was
                // given HasColumnName, as the two gt_calendar_id columns were.
                if (((IConventionProperty)property).GetColumnNameConfigurationSource()
                    != ConfigurationSource.Explicit)
                {
                    // The filtered indexes above name "deleted_utc" literally, so they depend on
                    // the name this conversion gives DeletedUtc.
                    property.SetColumnName(SnakeCase.Convert(property.Name));
                }
            }
        }
    }
}
