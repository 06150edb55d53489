namespace GameAccountant.Domain;
/// <summary>
/// The eighteen SRD skills and the ability each one is rolled with.
/// </summary>
public static class Skill
{
    /// <summary>The skills in alphabetical order, as a sheet lists them.</summary>
    public static readonly string[] All =
    {
        "Acrobatics", "Animal Handling", "Arcana", "Athletics", "Deception", "History",
        "Insight", "Intimidation", "Investigation", "Medicine", "Nature", "Perception",
        "Performance", "Persuasion", "Religion", "Sleight of Hand", "Stealth", "Survival",
    };

    /// <summary>
    /// The <see cref="Ability"/> code the skill is rolled with; an unknown skill gives an empty
    /// code, which reads as no score.
    /// </summary>
    public static string GoverningAbility(string skill) => skill switch
    {
        "Athletics" => Ability.Strength,
        "Acrobatics" or "Sleight of Hand" or "Stealth" => Ability.Dexterity,
        "Arcana" or "History" or "Investigation" or "Nature" or "Religion" => Ability.Intelligence,
        "Animal Handling" or "Insight" or "Medicine" or "Perception" or "Survival" => Ability.Wisdom,
        "Deception" or "Intimidation" or "Performance" or "Persuasion" => Ability.Charisma,
        _ => string.Empty,
    };
}
