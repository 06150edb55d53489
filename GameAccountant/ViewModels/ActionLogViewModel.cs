using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Data;
using GameAccountant.Domain;

namespace GameAccountant.ViewModels
{
    public partial class ActionLogViewModel : ViewModelBase
    {
        private readonly GameDb _db;

        // The campaign whose log is shown.
        private readonly Guid _campaignId;

        // The character whose log is shown; null means every character.
        private readonly Guid? _characterId;

        // The original title
        private readonly string _ownTitle;

        [ObservableProperty]
        private string _title = string.Empty;

        /// <summary>
        /// Stands in for an absent character with the campaign's id, so each campaign's
        /// all-characters log has a key of its own.
        /// </summary>
        public Guid Key => _characterId ?? _campaignId;

        /// <summary>Only a character's own log can widen to everyone's.</summary>
        public bool CanShowAllCharacters => _characterId.HasValue;

        [ObservableProperty]
        private string _logMarkdown = string.Empty;

        [ObservableProperty]
        private bool _showDetails = false;

        [ObservableProperty]
        private bool _showAllCharacters = false;

        public ActionLogViewModel(GameDb db, Guid campaignId, Actor? character)
        {
            _db = db;
            _campaignId = campaignId;

            _characterId = character?.Id;

            // The title is kept so that turning off "show all characters" can restore this
            // character's title.
            _ownTitle = character == null ? "All Characters" : $"{character.Label}'s Action Log";
            Title = _ownTitle;

            Refresh();
        }

        [RelayCommand]
        private void Refresh()
        {
            IQueryable<GameEvent> query = _db.GameEvents.Where(e => e.CampaignId == _campaignId);

            // A log opened with no character has no filter to drop, so it lists every character
            // whatever ShowAllCharacters says.
            if (!ShowAllCharacters && _characterId.HasValue)
            {
                Guid id = _characterId.Value;
                query = query.Where(a => a.ActorId == id);
            }

            // Only the 100 newest entries are shown, newest first; older actions are left out of
            // the view.
            List<GameEvent> logs = query.OrderByDescending(a => a.StartedUtc)
                                        .Take(100)
                                        .ToList();

            if (logs.Count == 0)
            {
                LogMarkdown = "No actions logged yet.";
                return;
            }

            StringBuilder sb = new StringBuilder();

            foreach (GameEvent log in logs)
            {
                // Stored times are UTC and are shown in the local zone with the culture's short
                // date and time pattern.
                string timeString = log.StartedUtc.ToLocalTime().ToString("g");

                if (ShowDetails)
                {
                    // Italic timestamp, then the full result text on its own line.
                    sb.AppendLine($"*{timeString}*  ");
                    sb.AppendLine($"{log.Description}  ");
                }
                else
                {
                    // Splitting on '\n' and trimming '\r' gives the first line of both LF and CRLF
                    // text; text without a newline comes back whole.
                    string firstLine = log.Description.Split('\n')[0].TrimEnd('\r');
                    // Two trailing spaces make a Markdown hard line break, so each entry keeps its
                    // own line.
                    sb.AppendLine($"*{timeString}* — {firstLine}  ");
                }
            }

            LogMarkdown = sb.ToString();
        }

        partial void OnShowDetailsChanged(bool value)
        {
            // Re-run the Refresh command to update the formatting when the checkbox is toggled.
            Refresh();
        }

        partial void OnShowAllCharactersChanged(bool value)
        {
            // Update the title: if set to true, set a static title, otherwise revert to the character's
            Title = value ? "All Characters" : _ownTitle;

            // Call Refresh() to re-run the query and update the log view.
            Refresh();
        }
    }
}
