using System.Collections.ObjectModel;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels
{
    /// <summary>
    /// <see cref="ViewModelBase"/> exposes an editable collection of <see cref="HospitalCardViewModel"/>
    ///
    /// The collection is based on the campaign's characters with non-zero damage, sorted primarily by damage fraction (most hurt first), secondarily by name
    /// </summary>
    public partial class HospitalViewModel : ViewModelBase
    {
        public HospitalViewModel(GameDb db, Guid campaignId)
        {
            _db = db;
            _campaignId = campaignId;
            RefreshPatients();
        }

        private readonly GameDb _db;
        private readonly Guid _campaignId;

        /// <summary>
        /// Collection of all patients which need healing
        /// </summary>
        public ObservableCollection<HospitalCardViewModel> Patients { get; } = new ObservableCollection<HospitalCardViewModel>();

        /// <summary>
        /// Rebuild the contents of <see cref="Patients"/> from the database
        /// </summary>
        public void RefreshPatients()
        {
            Patients.Clear();
            var patients = from a in _db.Actors
                           join c in _db.GameCharacters on a.Id equals c.ActorId
                           where a.CampaignId == _campaignId && a.ActorTypeId == ActorType.PlayerCharacterId && a.Damage > 0
                           select new { Actor = a, Character = c };
            // Sorted in memory after ToList. Damage 3 of 4 (0.75) sorts above 6 of 10 (0.6). A
            // non-positive maximum counts as 0, and equal fractions are ordered by name.
            foreach (var patient in patients.ToList()
                         .OrderByDescending(p => HitPoints.Maximum(p.Actor, p.Character) is var max && max > 0 ? (double)p.Actor.Damage / max : 0.0)
                         .ThenBy(p => p.Actor.Label))
            {
                // A healed card removes itself through RemovePatient, so the rest keep their order
                // without a re-sort.
                Patients.Add(new HospitalCardViewModel(_db, patient.Actor, patient.Character, RemovePatient));
            }
        }

        /// <summary>
        /// Remove a healed patient from <see cref="Patients"/> - the others stay put.
        /// </summary>
        private void RemovePatient(HospitalCardViewModel card)
        {
            Patients.Remove(card);
        }
    }
}
