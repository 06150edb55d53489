/*
 * Wraps one named on/off condition for binding and passes each user flip to the owner's callback
 * with the condition name and new value, while the starting value is loaded silently.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels
{
    public partial class ActionToggleViewModel : ObservableObject
    {
        private readonly Action<string, bool> _onChanged;
        /// <summary>
        /// True only while the constructor sets IsActive, so loading the initial state never calls
        /// _onChanged.
        /// </summary>
        private bool _suppress;

        [ObservableProperty]
        private bool _isActive;

        public ActionToggleViewModel(string label, string conditionName, bool isActive,
                                     Action<string, bool> onChanged)
        {
            Label = label;
            ConditionName = conditionName;
            _onChanged = onChanged;

            // Load the initial state without firing the callback.
            _suppress = true;
            IsActive = isActive;
            _suppress = false;
        }

        public string Label { get; }
        public string ConditionName { get; }

        // The user flipped the checkbox.
        partial void OnIsActiveChanged(bool value)
        {
            // The generated setter calls this only when the value actually changes, so re-setting
            // the same value reports nothing.
            if (!_suppress)
                _onChanged(ConditionName, value);
        }
    }
}
