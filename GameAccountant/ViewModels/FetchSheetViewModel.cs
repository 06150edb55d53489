using System;
using System.Threading.Tasks;
using ImportPdfGameAccountant;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels
{
    /// <summary>
    /// Drives the "Fetch a character sheet" dialog - the file-less path for taking someone
    /// else's hero for a playtest.
    /// </summary>
    /// <remarks>
    /// Deliberately small surface. The dialog never offers a target picker - it just reports what it
    /// fetched, and <see cref="FetchedPath"/> is handed to the ordinary import flow to decide
    /// where it lands.
    /// </remarks>
    public partial class FetchSheetViewModel : ViewModelBase
    {
        /// <summary>The URL or QR link the player typed or pasted.</summary>
        [ObservableProperty]
        private string address = string.Empty;

        /// <summary>
        /// How the fetch is going. Cleared on every edit of the address so an old failure doesn't sit
        /// above a URL that has already been corrected.
        /// </summary>
        [ObservableProperty]
        private string status = string.Empty;

        /// <summary>True while a request is in flight - used to lock the inputs and the button.</summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsIdle))]
        private bool isFetching;

        /// <summary>Where the sheet was saved. Consumed by the caller to start the import.</summary>
        public string? FetchedPath { get; private set; }

        /// <summary>Closes the dialog. Called after a good fetch.</summary>
        public Action? Close { get; set; }

        /// <inheritdoc/>
        public FetchSheetViewModel()
        : base()
        {
        }

        /// <summary>Mirrors <see cref="IsFetching"/> for a control that should be live only when idle.</summary>
        public bool IsIdle => !IsFetching;

        /// <summary>
        /// Validates the address, fetches, and closes the dialog only on success; any failure
        /// leaves it open with the reason in Status.
        /// </summary>
        [RelayCommand]
        private async Task Fetch()
        {
            // A second press while a request is running is ignored.
            if (IsFetching) return;

            // Parsing comes first so a malformed address reports its error without ever locking
            // the inputs.
            if (!SheetDownload.TryParse(Address, out var uri, out var error))
            {
                Status = error!;
                return;
            }

            IsFetching = true;
            Status = $"Fetching from {uri!.Host}…";

            var result = await SheetDownload.FetchAsync(Address);

            // Reset before the result is checked so the inputs unlock on failure as well as on
            // success.
            IsFetching = false;

            if (!result.Ok)
            {
                Status = result.Error!;
                return;
            }

            // Set before Close so the caller can read it once the dialog has gone.
            FetchedPath = result.Path;
            Close?.Invoke();
        }

        partial void OnAddressChanged(string value)
        {
            // Any edit means whatever is said above no longer describes what's typed.
            Status = string.Empty;
        }
    }
}
