using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels
{
    public partial class AttributeRowViewModel : ObservableObject
    {
        /// <summary>
        /// Each edit saves through this shared context straight away.
        /// </summary>
        private readonly GameDb _db;
        private readonly CampaignAbility _attribute;
        private readonly Action<AttributeRowViewModel> _onDelete;
        private bool _isReloading;

        public AttributeRowViewModel(GameDb db, CampaignAbility attribute,
                                     Action<AttributeRowViewModel> onDelete)
        {
            _db = db;
            _attribute = attribute;
            _onDelete = onDelete;
            // Runs during construction, so filling the row from the entity triggers no save.
            ReadFromAttribute();
        }

        // The underlying CampaignAbility row, for the Attributes tab to compare against.
        internal CampaignAbility Attribute => _attribute;

        // The abbreviation never changes once a stat has been created — the skills, the
        // sheet boxes, and the rolls all reference it by name.
        public string Name => _attribute.Label;

        [ObservableProperty]
        private string _longName = string.Empty;

        [ObservableProperty]
        private int _displayOrder;

        // Pull the row straight from the entity — omitting _isReloading from a setter is the
        // quiet way to lose an edit, since the setter then writes the model on every refresh.
        internal void ReadFromAttribute()
        {
            _isReloading = true;
            try
            {
                LongName = _attribute.LongName;
                DisplayOrder = _attribute.Ordinal;
            }
            finally
            {
                _isReloading = false;
            }

            // Name is read straight from the entity, so its change is raised by hand.
            OnPropertyChanged(nameof(Name));
        }

        [RelayCommand]
        private void Delete() => _onDelete(this);

        partial void OnLongNameChanged(string value)
        {
            if (_isReloading)
                return;

            // A blank long name falls back to the abbreviation, and other text is trimmed; the box
            // itself may keep showing the untrimmed text.
            _attribute.LongName = string.IsNullOrWhiteSpace(value) ? _attribute.Label : value.Trim();
            _db.SaveChanges();
        }

        partial void OnDisplayOrderChanged(int value)
        {
            if (_isReloading)
                return;

            // Nothing here checks for gaps or duplicates; Stored breaks ties on DisplayOrder by
            // Name.
            _attribute.Ordinal = value;
            _db.SaveChanges();
        }
    }
}
