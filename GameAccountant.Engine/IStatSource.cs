namespace GameAccountant.Engine;

/// <summary>
/// The character's scores and proficiencies, however this system reads them off a sheet.
///
/// The arithmetic that turns these answers into <c>+N</c> lives in <see cref="StatBlock"/>.
///
/// <c>null</c> means the sheet has no such score; <see cref="StatBlock"/> substitutes a default of 10.
/// </summary>
public interface IStatSource
{
    /// <summary>The ability's score read live off the sheet, or <c>null</c> if the sheet does not say.</summary>
    int? Score(string ability);

    /// <summary>
    /// These answers add proficiency in StatBlock, so a true here raises the save or skill bonus
    /// directly.
    /// </summary>
    bool IsSaveProficient(string ability);

    bool IsSkillProficient(string skill);

    bool HasSkillExpertise(string skill);
}
