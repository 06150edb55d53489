using System.Text.RegularExpressions;
using UglyToad.PdfPig;
using UglyToad.PdfPig.AcroForms;
using UglyToad.PdfPig.AcroForms.Fields;

namespace ImportPdfGameAccountant;

/// <summary>One attack line of the sheet: "Longsword", +5, "1d8+3 Slashing" read apart.</summary>
public sealed record SheetWeapon(string Name, int AttackBonus, string Dice, int DamageBonus,
  string DamageType, string Notes);

/// <summary>
/// A filled-in character sheet PDF, read from its named form fields; nothing is read from text
/// positions on the page. Names are looked up trimmed, with runs of spaces collapsed and case
/// ignored, since exports of the same sheet differ in spacing.
/// </summary>
public sealed class Srd52CharacterSheet
{
  // ------------------------------------------------------------------------------ field names
  // Every field this reader asks for by itself. CharacterImport names the profile fields (RACE,
  // PLAYER NAME, ...) and passes the ability and skill names it reads under.
  private static class Field
  {
    public const string Name = "CharacterName", ClassLevel = "CLASS LEVEL", ArmorClass = "AC",
      MaxHitPoints = "MaxHP", Initiative = "Init", ProficiencyBonus = "ProfBonus", HitDie = "HD";
    public static string Modifier(string ability) => ability + "mod";                  // "STRmod"
    public static string SaveMark(string ability) => ability + "Prof";                 // "STRProf" finds "StrProf"
    public static string SaveBonus(string label) => "ST " + label;                     // "ST Strength"
    public static string SkillMark(string skill) => skill + "Prof";                    // "AthleticsProf"
    public static string WeaponName(int i) => i == 1 ? "Wpn Name" : $"Wpn Name {i}";  // i = 1..
    public static string WeaponAttack(int i) => $"Wpn{i} AtkBonus";
    public static string WeaponDamage(int i) => $"Wpn{i} Damage";
    public static string WeaponNotes(int i) => $"Wpn Notes {i}";
    public static string ItemName(int i) => $"Eq Name{i}";                              // i = 0..
    public static string ItemCount(int i) => $"Eq Qty{i}";
    public static readonly (string Field, string Label)[] Coins =
      [("CP", "Copper"), ("SP", "Silver"), ("EP", "Electrum"), ("GP", "Gold"), ("PP", "Platinum")];
  }

  private static readonly Regex Spaces = new(@"\s+");
  private static readonly Regex Integer = new(@"[+-]?\d+(,\d{3})*");
  private static readonly Regex ClassPart = new(@"^(?<class>.*?)\s*(?<level>\d+)\s*$");
  private static readonly Regex Damage = new(
    @"^\s*(?<dice>\d*d\d+(\s*[+-]\s*\d*d\d+)*)?\s*(?<bonus>[+-]?\s*\d+)?\s*(?<type>.*?)\s*$",
    RegexOptions.IgnoreCase);

  private readonly Dictionary<string, string> _fields;

  private Srd52CharacterSheet(Dictionary<string, string> fields, string sourcePath)
  {
    _fields = fields;
    SourcePath = sourcePath;
    var classLevel = Text(Field.ClassLevel);
    // "Fighter 3 / Wizard 2": the first class names the character, the levels add up.
    var parts = classLevel.Split('/', ',').Select(p => ClassPart.Match(p.Trim())).ToList();
    Class = parts.Count > 0 && parts[0].Success ? parts[0].Groups["class"].Value : classLevel;
    // A sheet that states no level reads as level 1, the lowest a character has.
    Level = Math.Max(1, parts.Where(p => p.Success).Sum(p => int.Parse(p.Groups["level"].Value)));
  }

  /// <summary>
  /// Reads the form fields of the PDF at <paramref name="path"/>; a PDF with no form, such as a
  /// printed and scanned sheet, is refused with a message that says so.
  /// </summary>
  public static Srd52CharacterSheet Load(string path)
  {
    using var document = PdfDocument.Open(path);
    var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    if (document.TryGetForm(out var form))
      foreach (var field in form.GetFields())
      {
        var (name, value) = field.GetFieldValue();
        // A ticked box reads as "Yes" and an empty one as blank, so a mark is any non-blank value.
        if (field is AcroCheckboxField box) value = box.IsChecked ? "Yes" : string.Empty;
        // The same field may sit on more than one page; the first one with a value wins.
        var key = Key(name ?? string.Empty);
        if (!fields.TryGetValue(key, out var seen) || seen.Trim().Length == 0)
          fields[key] = value ?? string.Empty;
      }
    if (fields.Count == 0)
      throw new InvalidDataException($"{Path.GetFileName(path)} has no fillable form fields, so " +
        "there is nothing to read. Import a sheet saved from a form-filling character builder, " +
        "not a printed or flattened copy.");
    return new Srd52CharacterSheet(fields, path);
  }

  private static string Key(string name) => Spaces.Replace(name.Trim(), " ");

  /// <summary>The file the sheet was read from.</summary>
  public string SourcePath { get; }

  public string Name => Text(Field.Name);
  public string Class { get; }
  public int Level { get; }
  public int ArmorClass => Number(Field.ArmorClass);
  public int MaxHitPoints => Number(Field.MaxHitPoints);
  public int Initiative => Number(Field.Initiative);
  public int ProficiencyBonus => Number(Field.ProficiencyBonus);

  /// <summary>"3d10" gives 10; 0 when the sheet states no hit die.</summary>
  public int HitDieSides =>
    Regex.Match(Text(Field.HitDie), @"d\s*(\d+)", RegexOptions.IgnoreCase) is { Success: true } m
      ? int.Parse(m.Groups[1].Value) : 0;

  /// <summary>The field exists and holds more than blanks.</summary>
  public bool Has(string field) => Text(field).Length > 0;

  /// <summary>The field's text, trimmed; empty when absent.</summary>
  public string Text(string field) =>
    _fields.TryGetValue(Key(field), out var value) ? value.Trim() : string.Empty;

  /// <summary>The first whole number in the field, its sign kept: "+5" is 5, "30 ft." is 30, "1,200" is 1200; else 0.</summary>
  public int Number(string field) =>
    Integer.Match(Text(field)) is { Success: true } m ? int.Parse(m.Value.Replace("+", "").Replace(",", "")) : 0;

  /// <summary>An ability score by its sheet code, "STR" to "CHA".</summary>
  public int Score(string code) => Number(code);

  /// <summary>The sheet's own modifier where it states one, else the rule's: 15 gives +2, 8 gives -1.</summary>
  public int Modifier(string code) => Has(Field.Modifier(code))
    ? Number(Field.Modifier(code)) : (int)Math.Floor((Score(code) - 10) / 2.0);

  /// <summary>
  /// The save's mark where the sheet has one; otherwise a stated save bonus equal to the modifier
  /// plus the proficiency bonus counts as proficient.
  /// </summary>
  public bool IsSaveProficient(string code, string label)
  {
    var mark = Field.SaveMark(code);
    if (_fields.ContainsKey(Key(mark))) return Has(mark);
    return ProficiencyBonus > 0 && Has(Field.SaveBonus(label))
      && Number(Field.SaveBonus(label)) == Modifier(code) + ProficiencyBonus;
  }

  /// <summary>Marked "P", "E" or ticked.</summary>
  public bool IsSkillProficient(string sheetName) => Has(Field.SkillMark(sheetName));

  /// <summary>Marked "E".</summary>
  public bool IsSkillExpert(string sheetName) =>
    Text(Field.SkillMark(sheetName)).Equals("E", StringComparison.OrdinalIgnoreCase);

  /// <summary>The attack lines in sheet order, blank names skipped.</summary>
  public IReadOnlyList<SheetWeapon> Weapons()
  {
    var weapons = new List<SheetWeapon>();
    for (var i = 1; _fields.ContainsKey(Key(Field.WeaponName(i))); i++)
    {
      if (!Has(Field.WeaponName(i))) continue;
      // "1d8+3 Slashing" → "1d8", 3, "Slashing"; "5 bludgeoning" has no dice, only the bonus.
      var damage = Damage.Match(Text(Field.WeaponDamage(i)));
      weapons.Add(new SheetWeapon(Text(Field.WeaponName(i)), Number(Field.WeaponAttack(i)),
        Spaces.Replace(damage.Groups["dice"].Value, ""),
        damage.Groups["bonus"].Success ? int.Parse(Spaces.Replace(damage.Groups["bonus"].Value, "").Replace("+", "")) : 0,
        damage.Groups["type"].Value, Text(Field.WeaponNotes(i))));
    }
    return weapons;
  }

  /// <summary>The equipment lines in sheet order; a line without a quantity counts one.</summary>
  public IReadOnlyList<(string Name, int Quantity)> Equipment()
  {
    var items = new List<(string, int)>();
    for (var i = 0; _fields.ContainsKey(Key(Field.ItemName(i))); i++)
      if (Has(Field.ItemName(i)))
        items.Add((Text(Field.ItemName(i)), Has(Field.ItemCount(i)) ? Number(Field.ItemCount(i)) : 1));
    return items;
  }

  /// <summary>The coins the sheet states, by the game's coin labels.</summary>
  public IEnumerable<(string Label, int Quantity)> Coins() =>
    Field.Coins.Where(c => Has(c.Field)).Select(c => (c.Label, Number(c.Field)));
}
