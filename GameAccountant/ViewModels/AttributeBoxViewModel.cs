using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels
{
    public partial class AttributeBoxViewModel : ObservableObject
    {
        private readonly GameDb _db;
        private readonly Actor _character;
        private readonly CampaignAbility _attribute;
        private readonly ActorAbility _score;
        private readonly Action _onChanged;
        /// <summary>
        /// While true, the change handlers skip writing to the entity and saving, so loading values
        /// never counts as an edit.
        /// </summary>
        private bool _isReloading;

        public AttributeBoxViewModel(GameDb db, Actor character,
                                     CampaignAbility attribute, ActorAbility score,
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

        // The underlying CampaignAbility row, for the Records tab to compare against.
        internal CampaignAbility Attribute => _attribute;

        public string Name => _attribute.Label;
        public string Label => _attribute.Label.ToUpperInvariant();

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
        public string ModifierText => StatBlock.Signed(StatBlock.Modifier(RollData.StatsFor(_db, _character.Id), _attribute.Label));
        public string SaveBonusText => StatBlock.Signed(StatBlock.SaveBonus(RollData.StatsFor(_db, _character.Id), RollData.ProfileFor(_db, _character.Id), _attribute.Label));

        internal void Reload()
        {
            _isReloading = true;
            try
            {
                // The shown score comes from StatBlock.Score and not from _score.Score, so the two
                // can differ until the user edits.
                Score = StatBlock.Score(RollData.StatsFor(_db, _character.Id), _attribute.Label);
                IsSaveProficient = _score.SaveProficient;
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

            _score.Score = value;
            Save();
        }

        // Flipping the proficiency changes every skill that leans on this stat, so
        // the Skills matrix needs a rebuild — Save() tells it.
        partial void OnIsSaveProficientChanged(bool value)
        {
            if (_isReloading)
                return;

            _score.SaveProficient = value;
            Save();
        }
    }
}
