using System;

namespace GameAccountant.Domain;

/// <summary>
/// One spell a character knows, with whatever per-character details ride along.
/// </summary>
public class KnownSpell : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    public Guid SpellId { get; set; }

    /// <summary>
    /// Separate from SpellbookId: a spell can be prepared whether or not it sits in a book.
    /// </summary>
    public bool Prepared { get; set; }

    /// <summary>
    /// Orders the spells on one character's list.
    /// </summary>
    public int Ranking { get; set; }

    /// <summary>
    /// The <see cref="RollDefinition"/> that represents the spell, if any.
    /// </summary>
    public Guid? RollDefinitionId { get; set; }

    /// <summary>
    /// The spellbook this spell belongs to; null when unassigned.
    /// </summary>
    public Guid? SpellbookId { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}
