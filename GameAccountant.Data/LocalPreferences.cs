namespace GameAccountant.Data;

/// <summary>
/// The companion's small local preferences: a plain-text file of name=value lines,
/// so the campaign choice survives a restart.
/// </summary>
/// <remarks>
/// Names are lowercase-hyphenated; names starting with "character." hold the per-campaign
/// selected-character preference.
/// </remarks>
public static class LocalPreferences
{
    /// <summary>Campaign preference name.</summary>
    public const string Campaign = "campaign";

    /// <summary>Theme preference name (a theme catalog key; F-410).</summary>
    public const string Theme = "theme";

    /// <summary>Screen size preference name.</summary>
    public const string Size = "size";

    /// <summary>Where the camphound import goes: "working" (the default) or "new".</summary>
    public const string ImportSource = "import-source";

    /// <summary>Whether the sidebar's actor sections are collapsed: "false" (the default) or "true".</summary>
    public const string Sidebar = "sidebar";

    /// <summary>Whether a sheet labels each group: "clear" (the default) or "fantastic" (F-515).</summary>
    public const string Titles = "titles";

    /// <summary>Telemetry preference name.</summary>
    public const string Telemetry = "telemetry";

    /// <summary>The file name within the preferences directory.</summary>
    private const string FileName = "preferences.txt";

    /// <summary>Name prefix of the per-campaign selected-character preference.</summary>
    public const string CharacterPrefix = "character.";

    /// <summary>The selected-character preference name for one campaign.</summary>
    /// <param name="campaignId">The campaign the character is selected in.</param>
    public static string CharacterKey(Guid campaignId) => $"{CharacterPrefix}{campaignId}";

    /// <summary>Reads every preference in a directory; a missing or damaged file is none.</summary>
    public static Dictionary<string, string> Read(string directory)
    {
        var path = Path.Combine(directory, FileName);
        var values = new Dictionary<string, string>();
        try
        {
            if (!File.Exists(path))
            {
                return values;
            }

            foreach (var line in File.ReadAllLines(path))
            {
                var at = line.IndexOf('=');
                // A line with no '=' or one starting with '=' has no name and is skipped.
                if (at <= 0)
                {
                    continue;
                }

                var name = line[..at].Trim();
                if (name.Length > 0)
                {
                    // Only the first '=' splits, so a value may contain '='; a repeated name keeps
                    // its last value.
                    values[name] = line[(at + 1)..].Trim();
                }
            }
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            // An unreadable preference file reads as what was gathered so far.
        }

        return values;
    }

    /// <summary>Writes one preference, keeping the rest; a blank value removes it.</summary>
    /// <remarks>A write that cannot land is dropped: preferences are convenience, never the product.</remarks>
    public static void Write(string directory, string name, string value)
    {
        var path = Path.Combine(directory, FileName);
        try
        {
            var values = Read(directory);
            // A blank value removes the name untrimmed, so a name with surrounding spaces is not
            // removed.
            if (string.IsNullOrWhiteSpace(value))
            {
                values.Remove(name);
            }
            else
            {
                values[name.Trim()] = value.Trim();
            }

            // The whole file is rewritten from Read's result, so malformed lines and duplicates
            // are dropped on every write. Ordinal key order keeps the file stable between writes.
            File.WriteAllLines(path, values
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            // Losing a preference is harmless; nothing else depends on it.
        }
    }

    /// <summary>The campaign chosen locally, or null.</summary>
    public static Guid? CampaignId(string directory)
        => Read(directory).TryGetValue(Campaign, out var text) && Guid.TryParse(text, out var id)
           && id != Guid.Empty
            ? id
            : null;

    /// <summary>The character chosen locally for a campaign, or null.</summary>
    public static Guid? CharacterId(string directory, Guid campaignId)
        => Read(directory).TryGetValue(CharacterKey(campaignId), out var text) && Guid.TryParse(text, out var id)
           && id != Guid.Empty
            ? id
            : null;
}
