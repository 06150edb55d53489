using System;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels
{
    /// <summary>
    /// Exposes an editable item that is backed by a character's <see cref="Actor"/> and <see cref="GameCharacter"/>
    /// </summary>
    public partial class HospitalCardViewModel : ObservableObject
    {
        /// <summary>
        /// Create a new ViewModel using the given database and character.
        ///
        /// Ensure that the character belongs to the same database context
        /// </summary>
        /// <param name="db"></param>
        /// <param name="actor"></param>
        /// <param name="character"></param>
        /// <param name="onHealed"></param>
        public HospitalCardViewModel(GameDb db, Actor actor, GameCharacter character, Action<HospitalCardViewModel> onHealed)
        {
            _db = db;
            Actor = actor;
            _onHealed = onHealed;

            Name = actor.Label;
            // Example: maximum 20 and damage 15 give 5 current hit points and an HpFraction of
            // 0.25. Damage 25 gives 0 and 0.
            MaxHitPoints = HitPoints.Maximum(actor, character);
            // Assigned last because setting Damage runs OnDamageChanged, which needs _db and
            // _onHealed, and the totals it notifies need MaxHitPoints. So a nonzero starting
            // damage also causes a save during construction.
            Damage = actor.Damage;
        }

        private readonly GameDb _db;
        /// <summary>
        /// Called when the underlying character is healed (damage drops to zero).
        /// The owning view model decides what happens to the card then.
        /// </summary>
        private readonly Action<HospitalCardViewModel> _onHealed;

        /// <summary>
        /// The underlying actor record, which holds the damage.
        /// </summary>
        internal Actor Actor { get; }

        /// <summary>
        /// Actor Name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Actor's Maximum Hit Points
        /// </summary>
        public int MaxHitPoints { get; }

        /// <summary>
        /// Actor's Damage Property
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(CurrentHitPoints))]
        [NotifyPropertyChangedFor(nameof(HpFraction))]
        [NotifyPropertyChangedFor(nameof(IsHurt))]
        [NotifyPropertyChangedFor(nameof(IsCritical))]
        public partial int Damage { get; set; }

        /// <summary>
        /// Every edit is written back and saved at once, so SaveChanges also flushes anything else
        /// the shared context has pending.
        /// </summary>
        partial void OnDamageChanged(int value)
        {
            Actor.Damage = value;
            _db.SaveChanges();

            // No damage left to heal, so the hospital has done its job for this one.
            if (value <= 0)
            {
                // Zero and negative damage both count as healed, and the card may leave its list
                // while this setter is still running.
                _onHealed(this);
            }
        }

        /// <summary>
        /// Actor's Current Hit Points
        ///
        /// Clamped at zero so an over-count never shows a negative total.
        /// </summary>
        public int CurrentHitPoints => Math.Max(0, MaxHitPoints - Damage);

        /// <summary>
        /// Current hit points as a fraction of the maximum, for colouring the pip and the bar.
        /// Zero for someone with no maximum - there's nothing meaningful to show for them.
        /// </summary>
        public double HpFraction =>
            MaxHitPoints > 0 ? Math.Clamp((double)CurrentHitPoints / MaxHitPoints, 0d, 1d) : 0d;

        /// <summary>True once they've taken damage and are above critical.</summary>
        public bool IsHurt => HitPoints.IsHurt(HpFraction);

        /// <summary>True once they're down to a critical amount of health.</summary>
        public bool IsCritical => HitPoints.IsCritical(HpFraction);
    }
}
