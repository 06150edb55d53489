using System.Collections.ObjectModel;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels
{
    public partial class AttributesViewModel : ViewModelBase
    {
        private readonly GameDb _db;
        private readonly Guid _campaignId;

        [ObservableProperty]
        private string _campaignName = string.Empty;

        public ObservableCollection<AttributeRowViewModel> Rows { get; } = new();

        [ObservableProperty]
        private string _newAttributeName = string.Empty;

        [ObservableProperty]
        private string _newAttributeLongName = string.Empty;

        [ObservableProperty]
        private string _problem = string.Empty;

        public AttributesViewModel(GameDb db, Campaign campaign)
        {
            _db = db;
            _campaignId = campaign.Id;
            CampaignName = campaign.Label;

            // A campaign that keeps none yet stands for the six every sheet shows
            // (AbilityEditing.SheetKeys); they are kept now, so the list shows them and a first
            // attribute of the campaign's own joins them instead of taking their place. Rows a
            // sheet made on first use and has not saved yet are saved with them.
            if (!_db.CampaignAbilities.Local.Any(a => a.CampaignId == _campaignId)
                && !_db.CampaignAbilities.IgnoreQueryFilters().Any(a => a.CampaignId == _campaignId))
            {
                foreach (string key in Ability.All)
                    _db.CampaignAbilities.Add(new CampaignAbility
                    {
                        Id = Guid.CreateVersion7(),
                        CampaignId = _campaignId,
                        Label = key,
                        LongName = Ability.Name(key),
                        Ordinal = Array.IndexOf(Ability.All, key),
                    });
            }
            _db.SaveChanges();

            Refresh();
        }

        [RelayCommand]
        private void Refresh()
        {
            Rows.Clear();
            foreach (CampaignAbility attribute in Stored())
                Rows.Add(new AttributeRowViewModel(_db, attribute, RemoveRow));
        }

        // The Records tab renamed an attribute, or added one. When those edits come from a
        // different view model they never reach these rows, so do it now — and refresh when
        // the list's own shape changed, but overwrite in place otherwise.
        public void SyncFromStore()
        {
            // Same order as Refresh, so the rows can be compared one by one against it.
            List<CampaignAbility> stored = Stored();

            // When the ids differ in count or order the rows are rebuilt; otherwise each row
            // reloads in place and keeps its bindings.
            if (stored.Count != Rows.Count
                || stored.Where((attribute, i) => attribute.Id != Rows[i].Attribute.Id).Any())
            {
                Refresh();
                return;
            }

            foreach (AttributeRowViewModel row in Rows)
                row.ReadFromAttribute();
        }

        /// <summary>
        /// Ordered by Ordinal, then by Label when two orders match.
        /// </summary>
        private List<CampaignAbility> Stored() =>
            _db.CampaignAbilities
               .Where(a => a.CampaignId == _campaignId)
               .OrderBy(a => a.Ordinal)
               .ThenBy(a => a.Label)
               .ToList();

        [RelayCommand]
        private void AddAttribute()
        {
            // Cleared first so an earlier message does not linger after a later attempt.
            Problem = string.Empty;

            string name = NewAttributeName.Trim();
            if (name.Length == 0)
                return;

            // Checked only against the rows on screen, ignoring case; "str" and "STR" count as the
            // same name.
            if (Rows.Any(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                Problem = $"This game already keeps a \"{name}\".";
                return;
            }

            string longName = NewAttributeLongName.Trim();
            // One deleted under this name comes back, with the scores it kept, rather than a second
            // one being added beside it: the scores below are found by name, and would bring back
            // the deleted one too.
            CampaignAbility attribute = _db.CampaignAbilities.IgnoreQueryFilters()
                    .FirstOrDefault(a => a.CampaignId == _campaignId && a.Label == name)
                ?? _db.CampaignAbilities.Add(new CampaignAbility
                {
                    Id = Guid.CreateVersion7(),
                    CampaignId = _campaignId,
                    Label = name,
                }).Entity;
            // An empty long name falls back to the abbreviation, the same rule the row uses when
            // editing.
            attribute.LongName = longName.Length == 0 ? name : longName;
            attribute.Ordinal = Rows.Count == 0 ? 0 : Rows.Max(r => r.DisplayOrder) + 1;
            attribute.DeletedUtc = null;
            // Saved before scores are made so the attribute row exists when they point to it.
            _db.SaveChanges();

            // A new attribute needs a score for every character already in the game.
            foreach (Actor character in CampaignCharacters())
                CharacterEditing.AbilityRowFor(_db, character.Id, attribute.Label);
            _db.SaveChanges();

            Rows.Add(new AttributeRowViewModel(_db, attribute, RemoveRow));
            NewAttributeName = string.Empty;
            NewAttributeLongName = string.Empty;
        }

        // Soft-deleting is recoverable; deleting the row is not, and the scores it was
        // wired to only come back with it.
        private void RemoveRow(AttributeRowViewModel row)
        {
            // Only the timestamp is set; the row and its scores stay in the database.
            row.Attribute.DeletedUtc = DateTime.UtcNow;
            _db.SaveChanges();
            // Removed from the list only after the save succeeds, so a failed save leaves the row
            // shown.
            Rows.Remove(row);
        }

        // Bypass the context's query filters and state the live-character condition explicitly.
        private List<Actor> CampaignCharacters() =>
            _db.Actors.IgnoreQueryFilters()
               .Where(c => c.CampaignId == _campaignId && c.DeletedUtc == null
                           && _db.GameCharacters.Any(g => g.ActorId == c.Id))
               .ToList();
    }
}
