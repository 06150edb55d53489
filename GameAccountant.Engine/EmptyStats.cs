namespace GameAccountant.Engine;

/// <summary>The null source: no scores, proficiencies, or expertise.</summary>
public sealed class EmptyStats : IStatSource
{
    /// <summary>
    /// It holds no state, so one shared instance serves every caller.
    /// </summary>
    public static readonly EmptyStats Instance = new();

    /// <summary>
    /// No score at all, which differs from a score of zero.
    /// </summary>
    public int? Score(string ability) => null;
    public bool IsSaveProficient(string ability) => false;
    public bool IsSkillProficient(string skill) => false;
    public bool HasSkillExpertise(string skill) => false;
}
