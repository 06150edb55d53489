using System;

namespace GameAccountant.Domain;

/// <summary>
/// An item of a campaign's library: what can be bought, found or handed out.
/// </summary>
public class AvailableItem : ISyncable
{
    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Category { get; set; } = string.Empty;

    public string Kind { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public double Weight { get; set; }

    /// <summary>
    /// Price as a whole number of copper; an int keeps it exact, free of the rounding a double
    /// would bring.
    /// </summary>
    public int CostCopper { get; set; }

    public Guid? MagicItemId { get; set; }

    public string DamageText { get; set; } = string.Empty;

    public string PropertiesText { get; set; } = string.Empty;

    public string MasteryName { get; set; } = string.Empty;

    public string ArmorClassText { get; set; } = string.Empty;

    public int StrengthRequirement { get; set; }

    public bool StealthDisadvantage { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    /// <summary>
    /// Stays null unless set, while the text fields start empty, so a new item holds no null
    /// strings.
    /// </summary>
    public DateTime? DeletedUtc { get; set; }
}
