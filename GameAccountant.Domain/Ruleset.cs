using System;

namespace GameAccountant.Domain;

/// <summary>
/// A named rules source — SRD 5.2.1, the Open5e mirror, a third-party book, or a
/// house set of rules. The fixed ids below are the rulesets reserved so far.
/// </summary>
public class Ruleset : ISyncable
{
    /// <summary>
    /// Like the reset ids, these differ only in their final digits; new rulesets take the next
    /// number and existing ones keep theirs.
    /// </summary>
    public static readonly Guid SrdId = Guid.Parse("b7000000-0000-0000-0000-000000000001");

    public static readonly Guid Open5eId = Guid.Parse("b7000000-0000-0000-0000-000000000002");

    // House rules, not written by a publisher.
    public static readonly Guid HomeBrewId = Guid.Parse("b7000000-0000-0000-0000-000000000003");

    // Third-party books.
    public static readonly Guid TomeOfBeasts1Id = Guid.Parse("b7000000-0000-0000-0000-000000000004");

    public static readonly Guid TomeOfBeasts2Id = Guid.Parse("b7000000-0000-0000-0000-000000000005");

    public static readonly Guid TomeOfBeasts3Id = Guid.Parse("b7000000-0000-0000-0000-000000000006");

    public static readonly Guid CreatureCodexId = Guid.Parse("b7000000-0000-0000-0000-000000000007");

    public Guid Id { get; set; }

    /// <summary>
    /// Another ruleset this one layers on top of; null for a base ruleset.
    /// </summary>
    public Guid? ParentRulesetId { get; set; }

    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Free text; nothing here compares versions.
    /// </summary>
    public string Version { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// A link where one exists; empty otherwise.
    /// </summary>
    public string RulesetUrl { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}
