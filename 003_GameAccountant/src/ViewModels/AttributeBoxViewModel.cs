using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels
{
    public partial class AttributeBoxViewModel : ObservableObject
    {
        private readonly GameDb _db;
        private readonly Character _character;
        private readonly CampaignAttribute _attribute;
        private readonly CharacterAttribute _score;
        private readonly Action _onChanged;
        /// <summary>
        /// While true, the change handlers skip writing to the entity and saving, so loading values
        /// never counts as an edit.
        /// </summary>
        private bool _isReloading;

        public AttributeBoxViewModel(GameDb db, Character character,
                                     CampaignAttribute attribute, CharacterAttribute score,
                                     Action onChanged)
        {
            _db = db;
            _character = character;
            _attribute = attribute;
            _score = score;
            _onChanged = onChanged;
            // Runs during construction, so the first values are loaded and not saved.
            Reload();
        }

        // The underlying CampaignAttribute row, for the Records tab to compare against.
        internal CampaignAttribute Attribute => _attribute;

        public string Name => _attribute.Name;
        public string Label => _attribute.Name.ToUpperInvariant();

        // LongName is the secondary label — a tooltip on Edit mode, a caption on View mode.
        public string LongName => _attribute.LongName;

        [ObservableProperty]
        private int score;

        [ObservableProperty]
        private bool _isSaveProficient;

        /// <summary>
        /// Recomputed from the database on every read; Save and Reload raise change notices so
        /// bindings fetch it again.
        /// </summary>
        public string ModifierText => StatBlock.Signed(StatBlock.Modifier(_db, _character, _attribute.Name));
        public string SaveBonusText => StatBlock.Signed(StatBlock.SaveBonus(_db, _character, _attribute.Name));

        internal void Reload()
        {
            _isReloading = true;
            try
            {
                // The shown score comes from StatBlock.Score and not from _score.Value, so the two
                // can differ until the user edits.
                Score = StatBlock.Score(_db, _character, _attribute.Name);
                IsSaveProficient = _score.IsSaveProficient;
            }
            finally
            {
                // Cleared in finally so a failed load cannot leave later edits silently unsaved.
                _isReloading = false;
            }

            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(Label));
            OnPropertyChanged(nameof(LongName));
            OnPropertyChanged(nameof(ModifierText));
            OnPropertyChanged(nameof(SaveBonusText));
        }

        private void Save()
        {
            _db.SaveChanges();

            OnPropertyChanged(nameof(ModifierText));
            OnPropertyChanged(nameof(SaveBonusText));
            // Runs after SaveChanges so the owner sees the stored values.
            _onChanged();
        }

        // The model half of this box. Following Reload's lead: the stat value changed,
        // so tell the view every dependent computed property changed too.
        partial void OnScoreChanged(int value)
        {
            // Reload writes the score too; without this guard every reload would save it back.
            if (_isReloading)
                return;

            _score.Value = value;
            Save();
        }

        // Flipping the proficiency changes every skill that leans on this stat, so
        // the Skills matrix needs a rebuild — Save() tells it.
        partial void OnIsSaveProficientChanged(bool value)
        {
            if (_isReloading)
                return;

            _score.IsSaveProficient = value;
            Save();
        }
    }
}
