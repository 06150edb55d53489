using System;
using System.IO;
using System.Linq;
using GameAccountant.Data;

namespace GameAccountant.ViewModels;

/// <summary>What the About window lists: the build, and where the data lives.</summary>
public sealed class AboutViewModel : ViewModelBase
{
    /// <summary>The attribution the SRD 5.2.1 licence asks for, verbatim.</summary>
    public string Attribution { get; } =
        "This work includes material from the System Reference Document 5.2.1 (“SRD 5.2.1”) "
        + "by Wizards of the Coast LLC, available at https://www.dndbeyond.com/srd. The SRD 5.2.1 "
        + "is licensed under the Creative Commons Attribution 4.0 International License, available "
        + "at https://creativecommons.org/licenses/by/4.0/legalcode.";

    public AboutViewModel()
    {
        // The name the data layer opens, so SaveExists looks for the file that is really used.
        SaveFileName = SaveFile.FileName;
        SaveFolder = SaveFile.Directory;
        // This is the runtime the app is running on, which may differ from the one it was built
        // against.
        Runtime    = Environment.Version.ToString();
    }

    /// <summary>
    /// Title, Product and Company read AppInfo on every access and hold nothing of their own.
    /// </summary>
    public string Title   => $"About {Product}";
    public string Product => AppInfo.Product;
    public string Company => AppInfo.Company;

    /// <summary>The application version.</summary>
    public string Version => AppInfo.Version;

    /// <summary>The short commit hash the build came from.</summary>
    public string Commit => AppInfo.Commit;

    /// <summary>Whether there is a hash to show. An empty string is false.</summary>
    public bool HasCommit => Commit.Length > 0;

    /// <summary>The files that matter, so a backup is unambiguous.</summary>
    public string SaveFileName { get; }
    /// <summary>
    /// SaveExists combines this folder with SaveFileName, so both should be set before it is read.
    /// </summary>
    public string SaveFolder { get; }

    public string Runtime { get; }

    /// <summary>Whether the save file is present in the save folder.</summary>
    public bool SaveExists => File.Exists(Path.Combine(SaveFolder, SaveFileName));
}
