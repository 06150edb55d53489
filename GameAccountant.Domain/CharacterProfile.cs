using System;

namespace GameAccountant.Domain;

/// <summary>
/// The free-text profile of a character: origin, looks and story.
/// </summary>
public class CharacterProfile : ISyncable
{
    public Guid Id { get; set; }

    public Guid CharacterId { get; set; }

    /// <summary>
    /// Every field here starts as an empty string, so a new profile holds no null text until
    /// something assigns it.
    /// </summary>
    public string Race { get; set; } = string.Empty;
    public string Background { get; set; } = string.Empty;
    public string Alignment { get; set; } = string.Empty;
    public string Faith { get; set; } = string.Empty;
    public string Gender { get; set; } = string.Empty;
    /// <summary>
    /// Age, height and weight are strings, unlike the numeric Weight on items, so entries are kept
    /// as typed, with no unit or parsing.
    /// </summary>
    public string Age { get; set; } = string.Empty;
    public string Size { get; set; } = string.Empty;
    public string Height { get; set; } = string.Empty;
    public string Weight { get; set; } = string.Empty;
    public string Eyes { get; set; } = string.Empty;
    public string Hair { get; set; } = string.Empty;
    public string Skin { get; set; } = string.Empty;
    public string PersonalityTraits { get; set; } = string.Empty;
    public string Ideals { get; set; } = string.Empty;
    public string Bonds { get; set; } = string.Empty;
    public string Flaws { get; set; } = string.Empty;
    public string Backstory { get; set; } = string.Empty;
    public string Allies { get; set; } = string.Empty;
    public string Proficiencies { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}
