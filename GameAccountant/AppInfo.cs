/*
 * Reads the product, company, version and commit shown in the sidebar from the entry assembly's
 * attributes, or from this assembly if there is no entry assembly. Version and commit both come
 * from the informational version.
 */
using System;
using System.Reflection;

namespace GameAccountant;

/// <summary>What this build is, for the sidebar - read from the assembly attributes.</summary>
public static class AppInfo
{
    private static readonly Assembly Assembly = Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;

    public static string Product { get; } = Read<AssemblyProductAttribute>(a => a.Product) ?? "Game Accountant";
    public static string Company { get; } = Read<AssemblyCompanyAttribute>(a => a.Company) ?? string.Empty;

    /// <summary>Version and commit are stamped as one '+'-separated informational version.</summary>
    public static string Version { get; } = SplitInformational().Version;
    public static string Commit { get; } = SplitInformational().Commit;

    private static (string Version, string Commit) SplitInformational()
    {
        var informational = Read<AssemblyInformationalVersionAttribute>(a => a.InformationalVersion)
                            ?? Assembly.GetName().Version?.ToString() ?? string.Empty;
        // A count of 2 splits only at the first '+', so "2.3.1+abc123" gives version "2.3.1" and
        // commit "abc123", and any later '+' stays in the commit.
        var parts = informational.Split('+', 2);
        var version = parts[0];
        return (version.Length is 0 || version == "1.0.0" ? "not a released build" : version,
            parts.Length > 1 ? parts[1] : string.Empty);
    }

    private static string Read<TAttribute>(Func<TAttribute, string> select) where TAttribute : Attribute
    {
        var attribute = Assembly.GetCustomAttribute<TAttribute>();
        var value = attribute is null ? null : select(attribute);
        // A missing or whitespace-only value becomes null so the callers' ?? fallbacks apply.
        return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
    }
}
