/*
 * Compare and Apply bring a filled-in character sheet onto an actor. Compare reads the actor, its
 * character and related rows, changes nothing, and returns one ImportChange per field whose text
 * differs from the sheet's. Apply creates the actor and character, or loads and perhaps renames
 * them. It then runs the stat-block, profile, weapon, pack and purse writers in that order and
 * saves once. Every writer asks an optional filter about the same string keys Compare produced, so
 * a caller can pass the reviewed choices straight back. The writers share one notes list, which
 * becomes the report in the order the writers ran.
 */
using System.Text.RegularExpressions;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace ImportPdfGameAccountant;

/// <summary>
/// Brings a filled-in character sheet into the game: Compare lists what would change, Apply
/// writes whatever its filter lets through.
/// </summary>
public static class CharacterImport
{
  /// <summary>
  /// Every difference between the sheet and the record as a reviewable list, changing
  /// nothing. The keys are the ones Apply asks its filter about.
  /// </summary>
  public static List<ImportChange> Compare(GameDb db, Srd52CharacterSheet sheet, Guid actorId)
  {
    ArgumentNullException.ThrowIfNull(db);
    ArgumentNullException.ThrowIfNull(sheet);
    // Global query filters are bypassed, so an actor they would hide can still be compared. First
    // throws when no row has this id.
    var actor = db.Actors.IgnoreQueryFilters().First(a => a.Id == actorId);
    var character = db.GameCharacters.IgnoreQueryFilters().First(c => c.ActorId == actorId);
    var changes = new List<ImportChange>();

    // The strings are compared ordinally and exactly, before Shown tidies them. A difference only
    // in spacing still yields an entry, even though both sides may then display alike. Apply on
    // the entry starts as whether the sheet actually filled that field.
    void Change(string section, string key, string label, string current, string incoming,
      bool spoken)
    {
      if (current != incoming)
        changes.Add(new ImportChange
        {
          Key = key,
          Section = section,
          Label = label,
          Current = Shown(current),
          Incoming = Shown(incoming),
          Apply = spoken
        });
    }

    // --- the stat block ------------------------------------------------------------------
    Change("Stat block", "Class", "Class",
      CurrentClassLabel(db, character),
      sheet.Class,
      sheet.Has("CLASS LEVEL"));
    // The one "CLASS LEVEL" field decides whether both class and level count as spoken.
    Change("Stat block", "Level", "Level",
      character.Level.ToString(),
      sheet.Level.ToString(),
      sheet.Has("CLASS LEVEL"));
    Change("Stat block", "ArmorClass", "Armor class",
      character.ArmorClass.ToString(),
      sheet.ArmorClass.ToString(),
      sheet.Has("AC"));
    // The current side is the computed maximum from HitPoints.Maximum, not a stored field; Apply
    // writes the sheet's figure back through HitPoints.Written.
    Change("Stat block", "MaxHitPoints", "Max hit points",
      HitPoints.Maximum(actor, character).ToString(),
      sheet.MaxHitPoints.ToString(),
      sheet.Has("MaxHP"));
    Change("Stat block", "Speed", "Speed",
      character.Speed.ToString(),
      sheet.Number("Speed").ToString(),
      sheet.Has("Speed"));
    // A sheet without a readable hit die offers no change at all. A character with no die shows as
    // empty, so 0 sides against a sheet d8 displays "—" to "d8".
    if (sheet.HitDieSides > 0)
      Change("Stat block", "HitDie", "Hit die",
        character.HitDieSides > 0 ? $"d{character.HitDieSides}" : string.Empty,
        $"d{sheet.HitDieSides}",
        true);
    // An override of 0 means none, so the rule's figure stands in. Level 5 gives 2 + (5 - 1) / 4 =
    // 3.
    var proficiency = character.ProficiencyBonusOverride != 0
      ? character.ProficiencyBonusOverride : DerivedProficiency(character.Level);
    Change("Stat block", "ProficiencyBonus", "Proficiency bonus",
      Signed(proficiency), Signed(sheet.ProficiencyBonus),
      sheet.Has("ProfBonus"));

    // --- abilities and skills ------------------------------------------------------------
    var stats = RollData.StatsFor(db, actorId);
    // A game's own names for what the sheet offers, kept or taken.
    var takenKeys = new HashSet<string>(AbilityEditing.SheetKeys(db, actor.CampaignId)
      .Select(k => k.Key));
    // Abilities the campaign's sheet keys do not include are neither compared nor written.
    foreach (var (ability, label, key) in Abilities)
    {
      if (!takenKeys.Contains(key)) continue;
      Change("Abilities", ScoreKey(key), label,
        StatBlock.Score(stats, key).ToString(), sheet.Score(ability).ToString(),
        sheet.Has(ability));
      // Save proficiency only counts as spoken when the sheet states a non-zero proficiency bonus.
      Change("Abilities", SaveKey(key), label + " save",
        SaveText(StatBlock.IsSaveProficient(stats, key)),
        SaveText(sheet.IsSaveProficient(ability, label)),
        sheet.ProficiencyBonus != 0);
    }
    // Skills are always marked spoken, since an unticked box on the sheet is itself an answer.
    foreach (var (sheetName, skill) in Skills)
      Change("Skills", SkillKey(skill), skill,
        SkillText(stats.IsSkillProficient(skill), stats.HasSkillExpertise(skill)),
        SkillText(sheet.IsSkillProficient(sheetName), sheet.IsSkillExpert(sheetName)),
        true);

    // --- the profile strip ----------------------------------------------------------------
    Change("Profile", ProfileKey("Player name"), "Player name",
      character.PlayerName, sheet.Text("PLAYER NAME"),
      sheet.Text("PLAYER NAME").Length > 0);
    // With no profile row yet, every current profile value reads as empty, so any filled sheet
    // field shows as a change.
    var profile = db.CharacterProfiles.FirstOrDefault(p => p.CharacterId == character.Id);
    foreach (var (label, field, current, _) in ProfileFields)
    {
      var incoming = sheet.Text(field);
      Change("Profile", ProfileKey(label), label,
        profile is null ? string.Empty : current(profile), incoming,
        incoming.Length > 0);
    }

    // --- weapons --------------------------------------------------------------------------
    foreach (var weapon in DistinctWeapons(sheet))
    {
      // The lookups match the labels UpdatePart writes: an Attack part named after the weapon and
      // a Damage part labelled "Base". The same WeaponText format keeps both sides comparable.
      var definition = db.RollDefinitions.FirstOrDefault(d =>
        d.ActorId == actor.Id && d.Label == weapon.Name);
      // A weapon with no roll definition has an empty current side, shown as "—".
      var attack = string.Empty;
      if (definition is not null)
      {
        var part = db.RollParts.FirstOrDefault(p =>
          p.RollDefinitionId == definition.Id && p.Kind == "Attack" && p.Label == weapon.Name);
        var damage = db.RollParts.FirstOrDefault(p =>
          p.RollDefinitionId == definition.Id && p.Kind == "Damage" && p.Label == "Base");
        attack = WeaponText(part?.FlatBonus ?? 0, damage?.Expression ?? string.Empty,
          damage?.FlatBonus ?? 0, damage?.DamageType ?? string.Empty);
      }
      Change("Weapons", WeaponKey(weapon.Name), weapon.Name, attack,
        WeaponText(weapon.AttackBonus, weapon.Dice, weapon.DamageBonus, weapon.DamageType),
        true);
    }

    // --- the pack and the purse -----------------------------------------------------------
    foreach (var (name, quantity) in DistinctEquipment(sheet))
    {
      // Only names not already in the pack are reported; a held item whose count differs from the
      // sheet yields no entry.
      var thing = name.Trim();
      if (thing.Length == 0) continue;
      if (!db.InventoryItems.Any(i => i.ActorId == actor.Id && i.Label == thing))
        Change("Pack", ItemKey(thing), thing, string.Empty,
          $"joins the pack ×{quantity}", true);
    }
    // Coins whose label matches no monetary item are skipped; an actor with no holding of a coin
    // counts as holding 0.
    foreach (var (label, wanted) in sheet.Coins())
    {
      var coin = db.MonetaryItems.FirstOrDefault(c => c.Label == label);
      if (coin is null) continue;
      var held = db.BankAssets.FirstOrDefault(a =>
        a.ActorId == actor.Id && a.MonetaryItemId == coin.Id)?.Quantity ?? 0;
      Change("Purse", CoinKey(label), label, $"{held} {coin.Abbreviation}",
        $"{wanted} {coin.Abbreviation}", true);
    }

    return changes;
  }

  /// <summary>Writes the sheet out and saves it once; the report reads front to back.</summary>
  public static ImportResult Apply(GameDb db, Srd52CharacterSheet sheet, Guid campaignId,
    Guid? actorId, string name, Func<string, bool>? wants = null)
  {
    ArgumentNullException.ThrowIfNull(db);
    ArgumentNullException.ThrowIfNull(sheet);
    var notes = new List<string>();

    // A null actorId means a new player character; otherwise the actor must already exist.
    var creating = actorId is null;
    Actor actor;
    GameCharacter character;
    if (creating)
    {
      // Version 7 Guids are time-ordered, so new rows sort by creation.
      actor = new Actor
      {
        Id = Guid.CreateVersion7(),
        CampaignId = campaignId,
        ActorTypeId = ActorType.PlayerCharacterId,
        Label = name,
        IsActive = true
      };
      character = new GameCharacter { Id = Guid.CreateVersion7(), ActorId = actor.Id, FullName = name };
      db.Actors.Add(actor);
      db.GameCharacters.Add(character);
      notes.Add($"Created {name}.");
    }
    else
    {
      // As in Compare, filtered rows are still found and First throws when the id matches nothing.
      actor = db.Actors.IgnoreQueryFilters().First(a => a.Id == actorId);
      character = db.GameCharacters.IgnoreQueryFilters().First(c => c.ActorId == actorId);
      // A blank name never renames. Label and FullName change together so they stay alike.
      if (!string.IsNullOrWhiteSpace(name) && name != actor.Label)
      {
        actor.Label = name;
        character.FullName = name;
        notes.Add($"Renamed to {name}.");
      }
    }

    // Each writer appends its notes in turn, which is why the report reads in this order. The stat
    // block runs first, so its proficiency check sees the level just written.
    WriteStatBlock(db, sheet, actor, character, notes, wants);
    WriteProfile(db, sheet, character, wants);
    WriteWeapons(db, sheet, actor, notes, wants);
    WriteInventory(db, sheet, actor, notes, wants);
    WriteCoins(db, sheet, actor, notes, wants);
    notes.Add("Damage taken, conditions, counter tallies and initiative were left as they were.");

    // The writers only stage changes in the context; this single SaveChanges call is where this
    // method commits them.
    db.SaveChanges();
    // The flag tells the caller whether the actor was made by this call.
    return new ImportResult(actor.Id, creating, notes);
  }

  // -------------------------------------------------------------------------------------- keys
  private static string ScoreKey(string ability) => "Score:" + ability;
  /// <summary>
  /// Each kind of key carries its own prefix, so a skill and a profile line of the same name never
  /// share a key. The stat-block keys are bare names such as "Level".
  /// </summary>
  private static string SaveKey(string ability) => "Save:" + ability;
  private static string SkillKey(string name) => "Skill:" + name;
  private static string ProfileKey(string label) => "Profile:" + label;
  private static string WeaponKey(string name) => "Weapon:" + name;
  private static string ItemKey(string name) => "Item:" + name;
  private static string CoinKey(string label) => "Coin:" + label;

  /// <summary>No filter means yes to everything.</summary>
  private static bool Wants(Func<string, bool>? wants, string key) => wants is null || wants(key);

  // ------------------------------------------------------------------------------------ tables
  private static readonly (string Label, string Field, Func<CharacterProfile, string> Read,
    Action<CharacterProfile, string> Write)[] ProfileFields =
  [
    ("Race", "RACE", p => p.Race, (p, v) => p.Race = v),
    ("Background", "BACKGROUND", p => p.Background, (p, v) => p.Background = v),
    ("Alignment", "ALIGNMENT", p => p.Alignment, (p, v) => p.Alignment = v),
    ("Faith", "FAITH", p => p.Faith, (p, v) => p.Faith = v),
    ("Gender", "GENDER", p => p.Gender, (p, v) => p.Gender = v),
    ("Age", "AGE", p => p.Age, (p, v) => p.Age = v),
    ("Size", "SIZE", p => p.Size, (p, v) => p.Size = v),
    ("Height", "HEIGHT", p => p.Height, (p, v) => p.Height = v),
    ("Weight", "WEIGHT", p => p.Weight, (p, v) => p.Weight = v),
    ("Eyes", "EYES", p => p.Eyes, (p, v) => p.Eyes = v),
    ("Hair", "HAIR", p => p.Hair, (p, v) => p.Hair = v),
    ("Skin", "SKIN", p => p.Skin, (p, v) => p.Skin = v),
    ("Personality traits", "PersonalityTraits", p => p.PersonalityTraits,
      (p, v) => p.PersonalityTraits = v),
    ("Ideals", "Ideals", p => p.Ideals, (p, v) => p.Ideals = v),
    ("Bonds", "Bonds", p => p.Bonds, (p, v) => p.Bonds = v),
    ("Flaws", "Flaws", p => p.Flaws, (p, v) => p.Flaws = v),
    ("Backstory", "Backstory", p => p.Backstory, (p, v) => p.Backstory = v),
    ("Allies", "AlliesOrganizations", p => p.Allies, (p, v) => p.Allies = v),
    ("Proficiencies", "ProficienciesLang", p => p.Proficiencies, (p, v) => p.Proficiencies = v)
  ];

  /// <summary>
  /// Ability is the sheet's field name, Label the display and save-lookup name, and Key the game's
  /// stat key, checked against the campaign's sheet keys.
  /// </summary>
  private static readonly (string Ability, string Label, string Key)[] Abilities =
    [
      ("STR", "Strength", "Str"), ("DEX", "Dexterity", "Dex"),
      ("CON", "Constitution", "Con"), ("INT", "Intelligence", "Int"),
      ("WIS", "Wisdom", "Wis"), ("CHA", "Charisma", "Cha")
    ];

  /// <summary>
  /// The left side is the sheet's field name and the right the game's skill name, which is also
  /// what SkillKey is built from.
  /// </summary>
  private static readonly (string Sheet, string Skill)[] Skills =
    [
      ("Acrobatics", "Acrobatics"), ("Animal", "Animal Handling"), ("Arcana", "Arcana"),
      ("Athletics", "Athletics"), ("Deception", "Deception"), ("History", "History"),
      ("Insight", "Insight"), ("Intimidation", "Intimidation"), ("Investigation", "Investigation"),
      ("Medicine", "Medicine"), ("Nature", "Nature"), ("Perception", "Perception"),
      ("Performance", "Performance"), ("Persuasion", "Persuasion"), ("Religion", "Religion"),
      ("SleightofHand", "Sleight of Hand"), ("Stealth", "Stealth"), ("Survival", "Survival")
    ];

  /// <summary>
  /// Positive values get a plus sign and zero shows as "+0", so 3 gives "+3", -2 gives "-2" and 0
  /// gives "+0".
  /// </summary>
  private static string Signed(int value) => value.ToString("+#;-#;+0");
  private static string SaveText(bool proficient) => proficient ? "proficient" : "not proficient";
  private static string SkillText(bool proficient, bool expert) =>
    expert ? "expert" : proficient ? "proficient" : "not proficient";
  private static string WeaponText(int attackBonus, string dice, int damageBonus, string type)
  {
    // The empty zero section hides a zero bonus after dice. WeaponText(5, "1d8", 3, "Slashing")
    // gives "+5 to hit, 1d8+3 slashing", and with bonus 0 gives "+5 to hit, 1d8 slashing". With no
    // dice, only the bonus number is shown.
    var damage = dice.Length == 0 ? damageBonus.ToString() : $"{dice}{damageBonus:+#;-#;}";
    var kind = string.IsNullOrEmpty(type) ? string.Empty : " " + type.ToLowerInvariant();
    return $"{Signed(attackBonus)} to hit, {damage}{kind}";
  }
  private static string Shown(string value)
  {
    // Runs of whitespace become single spaces. An empty result displays as "—", and anything over
    // 60 characters is cut to 57 characters followed by "…".
    var shown = Whitespace.Replace(value.Trim(), " ");
    return shown.Length == 0 ? "—" : shown.Length > 60 ? shown[..57] + "…" : shown;
  }
  /// <summary>
  /// A missing ClassId, or one that matches no class row, reads as empty.
  /// </summary>
  private static string CurrentClassLabel(GameDb db, GameCharacter character) =>
    character.ClassId is not { } id ? string.Empty
      : db.ActorClasses.AsNoTracking().FirstOrDefault(c => c.Id == id)?.Label
        ?? string.Empty;

  /// <summary>Class, level, armor class, hit points, speed, abilities, skills and proficiency.</summary>
  private static void WriteStatBlock(GameDb db, Srd52CharacterSheet sheet, Actor actor,
    GameCharacter character, List<string> notes, Func<string, bool>? wants)
  {
    // Only a top-level class, global or belonging to this campaign, with exactly the sheet's label
    // is taken. When none matches, ClassId is left as it was and a note says so.
    if (Wants(wants, "Class"))
    {
      var cls = db.ActorClasses.AsNoTracking().FirstOrDefault(c =>
        c.ParentClassId == null
        && (c.CampaignId == null || c.CampaignId == actor.CampaignId)
        && c.Label == sheet.Class);
      if (cls is not null) character.ClassId = cls.Id;
      else if (sheet.Class.Length > 0)
        notes.Add($"The sheet says {sheet.Class}, which this game keeps no class by; left unset.");
    }
    // With a null filter these fields are written whatever the sheet holds; Compare's Apply flags
    // only matter if the caller turns them into the filter.
    if (Wants(wants, "Level")) character.Level = sheet.Level;
    if (Wants(wants, "ArmorClass")) character.ArmorClass = sheet.ArmorClass;
    if (Wants(wants, "Speed")) character.Speed = sheet.Number("Speed");
    if (Wants(wants, "MaxHitPoints")) actor.HpMax = HitPoints.Written(sheet.MaxHitPoints, character);
    // A sheet without a positive hit die never overwrites the character's.
    if (sheet.HitDieSides > 0 && Wants(wants, "HitDie")) character.HitDieSides = sheet.HitDieSides;

    // A game's own names for what the sheet offers, kept or taken.
    var taken = new HashSet<string>(AbilityEditing.SheetKeys(db, actor.CampaignId)
      .Select(k => k.Key));
    foreach (var (ability, label, key) in Abilities)
    {
      var takeScore = Wants(wants, ScoreKey(key));
      var takeSave = Wants(wants, SaveKey(key));
      // The && binds before the ||. An ability is skipped when neither its score nor its save is
      // wanted, or when the campaign does not offer that key.
      if (!takeScore && !takeSave || !taken.Contains(key)) continue;
      // The returned row is changed in place and saved with everything else at the end of Apply.
      var row = CharacterEditing.AbilityRowFor(db, actor.Id, key);
      if (takeScore) row.Score = sheet.Score(ability);
      if (takeSave) row.SaveProficient = sheet.IsSaveProficient(ability, label);
    }
    foreach (var (sheetName, skill) in Skills)
    {
      if (!Wants(wants, SkillKey(skill))) continue;
      var row = CharacterEditing.SkillRowFor(db, actor.Id, skill);
      // Proficiency and expertise are both taken from the sheet, so an unticked sheet clears them.
      row.IsProficient = sheet.IsSkillProficient(sheetName);
      row.HasExpertise = sheet.IsSkillExpert(sheetName);
    }

    if (Wants(wants, "ProficiencyBonus"))
    {
      // The derived figure is the rule's; only a stated one the module cannot derive is
      // worth a number of its own.
      var derived = DerivedProficiency(character.Level);
      // At level 1 the derived bonus is 2. A sheet stating +2 stores 0 (no override), while +3
      // stores 3 and adds a note. A stated 0 also stores 0.
      character.ProficiencyBonusOverride = sheet.ProficiencyBonus == derived
        ? 0 : sheet.ProficiencyBonus;
      if (character.ProficiencyBonusOverride != 0)
        notes.Add($"Proficiency bonus stated as {sheet.ProficiencyBonus:+#;-#;+0}, " +
          $"which level {character.Level} does not give; kept as an override.");
    }
    // This summary is taken after the writes above, so it shows the imported values.
    notes.Add($"Level {character.Level}, AC {character.ArmorClass}, " +
      $"{HitPoints.Maximum(actor, character)} hit points.");
  }

  /// <summary>
  /// Levels 1–4 give 2, 5–8 give 3, 9–12 give 4, 13–16 give 5 and 17–20 give 6. Levels below 1
  /// count as 1.
  /// </summary>
  private static int DerivedProficiency(int level) => 2 + (Math.Max(level, 1) - 1) / 4;

  /// <summary>The character's own description; empty lines the sheet did not speak for.</summary>
  private static void WriteProfile(GameDb db, Srd52CharacterSheet sheet, GameCharacter character,
    Func<string, bool>? wants)
  {
    // An empty sheet entry still clears the player name when this key is wanted.
    if (Wants(wants, ProfileKey("Player name")))
      character.PlayerName = sheet.Text("PLAYER NAME");
    // When a filter rejects every profile line, ProfileFor is never called and no profile is
    // fetched. Otherwise each wanted line is written, including empty sheet text, which blanks it.
    if (wants is not null && !ProfileFields.Any(f => wants(ProfileKey(f.Label)))) return;
    var profile = CharacterEditing.ProfileFor(db, character.Id);
    foreach (var (label, field, _, write) in ProfileFields)
      if (Wants(wants, ProfileKey(label))) write(profile, sheet.Text(field));
  }

  // ----------------------------------------------------------------------------------- weapons

  private static void WriteWeapons(GameDb db, Srd52CharacterSheet sheet, Actor actor,
    List<string> notes, Func<string, bool>? wants)
  {
    var written = new List<string>();
    foreach (var weapon in DistinctWeapons(sheet))
    {
      if (!Wants(wants, WeaponKey(weapon.Name))) continue;
      // The local cache is checked first, so a definition added earlier in this same unsaved Apply
      // is found. Failing that, the database is searched past its filters, so a soft-deleted
      // definition is reused and revived below.
      var definition = db.RollDefinitions.Local.FirstOrDefault(d =>
        d.ActorId == actor.Id && d.Label == weapon.Name)
        ?? db.RollDefinitions.IgnoreQueryFilters().FirstOrDefault(d =>
          d.ActorId == actor.Id && d.Label == weapon.Name);
      if (definition is null)
      {
        // New weapon rolls go in the "MainWeapon" group, which PutOnSheet then uses as the action
        // group.
        definition = new RollDefinition
        {
          Id = Guid.CreateVersion7(),
          ActorId = actor.Id,
          Label = weapon.Name,
          Group = "MainWeapon"
        };
        db.RollDefinitions.Add(definition);
      }
      // Clearing DeletedUtc revives a definition found through IgnoreQueryFilters.
      definition.DeletedUtc = null;
      definition.Description = weapon.Notes;
      // Order 10 and 20 only apply to newly made parts, putting the attack before the damage.
      UpdatePart(db, definition, "Attack", weapon.Name, 10, part =>
      {
        part.FlatBonus = weapon.AttackBonus;
        part.AppliesWhen = "Always";
      });
      UpdatePart(db, definition, "Damage", "Base", 20, part =>
      {
        // The damage conversion runs first, so the sheet's damage bonus is set after it and
        // stands.
        RollPlanConversion.WeaponDamage(part, weapon.Dice, weapon.DamageType);
        part.FlatBonus = weapon.DamageBonus;
      });
      // The weapon must also appear as a choosable action, not just exist as a roll definition.
      PutOnSheet(db, actor.Id, definition);
      written.Add(weapon.Name);
    }
    // With one weapon the note reads "1 weapon", otherwise "weapons".
    if (written.Count > 0)
      notes.Add($"{written.Count} weapon{(written.Count == 1 ? string.Empty : "s")} written as rolls: "
        + string.Join(", ", written) + ".");
  }

  /// <summary>One profile per name, kept in the sheet's own order.</summary>
  private static IEnumerable<SheetWeapon> DistinctWeapons(Srd52CharacterSheet sheet) =>
    sheet.Weapons().GroupBy(w => w.Name, StringComparer.OrdinalIgnoreCase).Select(g => g.First());

  /// <summary>One line per thing owned, the quantities of repeated lines added up.</summary>
  private static IEnumerable<(string Name, int Quantity)> DistinctEquipment(
    Srd52CharacterSheet sheet) =>
    sheet.Equipment().GroupBy(i => i.Name, StringComparer.OrdinalIgnoreCase)
      .Select(g => (g.Key, g.Sum(i => i.Quantity)));

  /// <summary>
  /// The sheet's choosable action, kept or added; its order there is its own and is not
  /// disturbed.
  /// </summary>
  private static void PutOnSheet(GameDb db, Guid actorId, RollDefinition definition)
  {
    // The action is matched to the definition by actor and label, with local entries first, then
    // the database past its filters.
    var existing = db.FavoredActions.Local.FirstOrDefault(a =>
      a.ActorId == actorId && a.Label == definition.Label)
      ?? db.FavoredActions.IgnoreQueryFilters().FirstOrDefault(a =>
        a.ActorId == actorId && a.Label == definition.Label);
    if (existing is null)
    {
      // A new action ranks one past the highest ranking in its group, counting both saved and
      // pending entries. With rankings 0, 1 and 4 it gets 5; in an empty group, -1 + 1 gives 0.
      existing = new FavoredAction
      {
        Id = Guid.CreateVersion7(),
        ActorId = actorId,
        Label = definition.Label,
        Ranking = db.FavoredActions.Where(a => a.ActorId == actorId && a.ActionGroup == definition.Group)
          .Select(a => a.Ranking).ToList()
          .Concat(db.FavoredActions.Local.Where(a => a.ActorId == actorId && a.ActionGroup == definition.Group)
            .Select(a => a.Ranking)).DefaultIfEmpty(-1).Max() + 1
      };
      db.FavoredActions.Add(existing);
    }
    // A revived or reused action keeps its ranking; only its sheet flag, group, kind and link are
    // refreshed.
    existing.DeletedUtc = null;
    existing.IsOnSheet = true;
    existing.ActionGroup = definition.Group;
    existing.Kind = "RollPlan";
    existing.RollDefinitionId = definition.Id;
  }

  private static void UpdatePart(GameDb db, RollDefinition definition, string kind, string label,
    int order, Action<RollPart> fill)
  {
    // The lookup mirrors the one for definitions: pending parts first, then saved ones including
    // soft-deleted.
    var part = db.RollParts.Local.FirstOrDefault(p =>
      p.RollDefinitionId == definition.Id && p.Kind == kind && p.Label == label)
      ?? db.RollParts.IgnoreQueryFilters().FirstOrDefault(p =>
        p.RollDefinitionId == definition.Id && p.Kind == kind && p.Label == label);
    if (part is null)
    {
      // Order is only given to a new part, so a reused part keeps its place.
      part = new RollPart { Id = Guid.CreateVersion7(), RollDefinitionId = definition.Id, Kind = kind, Label = label, Order = order };
      db.RollParts.Add(part);
    }
    part.DeletedUtc = null;
    // The sheet's figures already hold the ability modifier and proficiency, so a reused part
    // (a weapon chosen before the import) adds neither again.
    part.AddAbilityModifier = part.AddProficiency = false;
    // The callback runs last, so its values override anything reset above.
    fill(part);
  }

  // ------------------------------------------------------------------------------ pack and purse

  /// <summary>Anything the sheet's equipment lines name is kept or added to the pack.</summary>
  private static void WriteInventory(GameDb db, Srd52CharacterSheet sheet, Actor actor,
    List<string> notes, Func<string, bool>? wants)
  {
    var added = new List<string>();
    var tracked = new List<string>();
    foreach (var (name, quantity) in DistinctEquipment(sheet))
    {
      var thing = name.Trim();
      if (thing.Length == 0) continue;
      var held = db.InventoryItems.Local.FirstOrDefault(i => i.ActorId == actor.Id && i.Label == thing)
        ?? db.InventoryItems.IgnoreQueryFilters().FirstOrDefault(i => i.ActorId == actor.Id && i.Label == thing);
      // Only missing or soft-deleted items are written, and only these ask the filter. A live held
      // item keeps its count even when the sheet's differs.
      if (held is null || held.DeletedUtc is not null)
      {
        if (!Wants(wants, ItemKey(thing))) continue;
        if (held is null)
        {
          held = new InventoryItem { Id = Guid.CreateVersion7(), ActorId = actor.Id, Label = thing };
          db.InventoryItems.Add(held);
        }
        held.DeletedUtc = null;
        held.Count = quantity;
        // Where the available shelf knows the thing the pack line follows it; weight and
        // price are facts about the item, not about this carrier.
        var shelf = db.AvailableItems.FirstOrDefault(a => a.Label == thing);
        // Without a shelf match, the new pack line keeps only its label and count.
        if (shelf is not null)
        {
          held.Description = shelf.Description;
          held.Weight = shelf.Weight;
          held.CostCopper = shelf.CostCopper;
          held.MagicItemId = shelf.MagicItemId;
        }
        added.Add(thing);
      }
      // Something countable gets its tally: the sheet writes "Potion of Healing" and the
      // player counts those every session.
      if (held.CounterId is null && Consumables.Any(c =>
        thing.Contains(c, StringComparison.OrdinalIgnoreCase)))
      {
        // Consumable matching is a case-insensitive substring test, so "Arrows" matches "Arrow".
        // It also applies to live items the filter was never asked about.
        InventoryCounters.Track(db, held);
        tracked.Add(thing);
      }
    }
    // With one item the note reads "1 item", otherwise "items".
    if (added.Count > 0)
      notes.Add($"{added.Count} item{(added.Count == 1 ? string.Empty : "s")} added to the pack: "
        + string.Join(", ", added) + ".");
    if (tracked.Count > 0)
      notes.Add("Counters keep the tally for: " + string.Join(", ", tracked) + ".");
  }

  // --------------------------------------------------------------------------------------- purse

  private static void WriteCoins(GameDb db, Srd52CharacterSheet sheet, Actor actor,
    List<string> notes, Func<string, bool>? wants)
  {
    var written = new List<string>();
    foreach (var (label, wanted) in sheet.Coins())
    {
      // Coins are matched by label only, with no campaign or actor condition.
      var coin = db.MonetaryItems.AsNoTracking().FirstOrDefault(c => c.Label == label);
      if (coin is null || !Wants(wants, CoinKey(label))) continue;
      var before = db.BankAssets.FirstOrDefault(a =>
        a.ActorId == actor.Id && a.MonetaryItemId == coin.Id)?.Quantity ?? 0;
      // An unchanged amount writes nothing and leaves no audit entry.
      if (wanted == before) continue;
      var holding = BankLedger.HoldingFor(db, actor.Id, coin.Id);
      holding.Quantity = wanted;
      // The audit records the change and the new balance. Going from 12 to 20 records +8 with a
      // balance of 20.
      BankLedger.Audit(db, actor.Id, coin.Id, wanted - before, wanted, false, actor.Id);
      written.Add($"{wanted} {coin.Abbreviation}");
    }
    if (written.Count > 0)
      notes.Add("Purse: " + string.Join(", ", written) + ".");
  }

  // ------------------------------------------------------------------------------------ matching
  private static readonly string[] Consumables =
  [
    "Potion", "Scroll", "Elixir", "Oil", "Torch", "Rations", "Arrow", "Bolt", "Bullet", "Dart",
    "Healer's Kit", "Caltrops", "Antitoxin", "Holy Water"
  ];
  /// <summary>
  /// Used by Shown to collapse runs of whitespace into single spaces.
  /// </summary>
  private static readonly Regex Whitespace = new(@"\s+", RegexOptions.Compiled);
}
