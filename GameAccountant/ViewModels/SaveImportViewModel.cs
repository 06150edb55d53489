using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Data;

namespace GameAccountant.ViewModels;

/// <summary>
/// The import of another copy's save, in SaveImport's steps: fetch the file or address named in
/// <see cref="Source"/>, open it as a save, read its rows and rehearse the merge on a copy of this
/// save (the preview); only once that has been seen does Apply merge into this save.
/// </summary>
public partial class SaveImportViewModel : ViewModelBase
{
    private readonly Func<GameDb> _openLocal;
    private Dictionary<string, JsonElement>? _rows;

    /// <param name="openLocal">Opens this copy's save; the preview copies it, the apply merges into it.</param>
    public SaveImportViewModel(Func<GameDb> openLocal) => _openLocal = openLocal;

    /// <summary>A path to a save file, or the http(s) address of one.</summary>
    [ObservableProperty]
    public partial string Source { get; set; } = string.Empty;

    /// <summary>What the preview found, what the import did, or why neither could be done.</summary>
    [ObservableProperty]
    public partial string Status { get; set; } = string.Empty;

    /// <summary>Whether the rows read match the source shown, so Apply may merge them.</summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ApplyCommand))]
    public partial bool HasPreview { get; set; }

    /// <summary>Whether the rows have been merged into this save.</summary>
    public bool HasApplied { get; private set; }

    /// <summary>Closes the dialog; called after the merge.</summary>
    public Action? Close { get; set; }

    // Rows read from another source would be merged under a preview that doesn't describe them.
    partial void OnSourceChanged(string value) => HasPreview = false;

    [RelayCommand]
    private async Task Preview()
    {
        HasPreview = false;
        Status = "Reading the save…";
        var (fetched, error) = await SaveImport.FetchAsync(Source);
        if (fetched is null)
        {
            Status = error;
            return;
        }

        using (fetched)
        {
            var (source, refusal) = SaveImport.OpenSource(fetched);
            if (source is null)
            {
                Status = refusal;
                return;
            }

            using (source) _rows = SaveImport.ReadRows(source);
        }

        var rehearsed = SaveImport.Preview(_openLocal, _rows);
        Status = $"Importing brings in {rehearsed}. Apply to merge it into this save.";
        HasPreview = true;
    }

    [RelayCommand(CanExecute = nameof(HasPreview))]
    private void Apply()
    {
        var merged = SaveImport.Apply(_openLocal, _rows!);
        HasApplied = true;
        HasPreview = false;
        Status = $"Imported the save: {merged}.";
        Close?.Invoke();
    }
}
