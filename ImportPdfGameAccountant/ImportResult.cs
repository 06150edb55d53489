/*
 * Carries an import outcome as an actor identifier, a created flag and notes.
 */
namespace ImportPdfGameAccountant;

/// <summary>
/// Equality compares Notes by list reference, not by its contents.
/// </summary>
public readonly record struct ImportResult(Guid ActorId, bool Created, IReadOnlyList<string> Notes);
