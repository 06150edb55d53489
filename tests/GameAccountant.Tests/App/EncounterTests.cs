using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.ViewModels;

namespace GameAccountant.Tests.App;

/// <summary>
/// The encounter tracker and the hospital as the sidebar opens them, over a new save: its Sunday
/// campaign comes with two characters, Boudicca (45 hit points) and Mr. Jebb (29).
/// </summary>
// XDG_DATA_HOME, where SaveFile keeps the save, is one for the whole process: tests that move it
// take turns.
[Collection("Save folder")]
public sealed class EncounterTests : SaveFolderTest
{

    private static Actor Seeded(GameDb db, string label) => db.Actors.Single(a => a.Label == label);

    [AvaloniaFact]
    public void A_new_encounter_enrols_the_party_and_next_turn_walks_the_order_into_round_two()
    {
        using var db = SaveFile.Open();
        var (window, main) = Open(db);

        main.ShowEncounterCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        var vm = Assert.IsType<EncounterViewModel>(main.Content);
        Assert.True(main.IsEncounterActive);

        // The campaign had no encounter, so opening the screen began one with the party enrolled.
        Assert.Equal(2, vm.Combatants.Count);
        Assert.All(vm.Combatants, c => Assert.InRange(c.Roll, 1, 20));
        Assert.Equal(2, window.GetVisualDescendants().OfType<Border>().Count(b => b.Name == "CombatantCard"));

        // A nameless actor is refused; a named one takes its seat by initiative.
        vm.AddActorCombatantCommand.Execute(null);
        vm.NewActorName = "Goblin";
        vm.NewActorInitiative = 30;
        vm.AddActorCombatantCommand.Execute(null);
        // A character can sit twice: a second seat for Boudicca, ahead of the party's rolls, with
        // the armor class on her sheet.
        db.GameCharacters.Single(g => g.ActorId == Seeded(db, "Boudicca").Id).ArmorClass = 16;
        vm.SelectedCharacter = vm.AvailableCharacters.Single(c => c.Label == "Boudicca");
        vm.NewCharacterInitiative = 25;
        vm.AddCharacterCombatantCommand.Execute(null);
        Assert.Equal(["Goblin", "Boudicca", .. vm.Combatants.Skip(2).Select(c => c.Name)], vm.Combatants.Select(c => c.Name));
        Assert.Equal(16, vm.Combatants[1].ArmorClass);
        Assert.Equal(4, vm.Combatants.Count);

        // Adding the first combatant started the first turn; three more turns reach the last seat.
        Assert.True(vm.Combatants[0].IsCurrentTurn);
        Assert.True(vm.Combatants[1].IsOnDeck);
        vm.NextTurnCommand.Execute(null);
        vm.NextTurnCommand.Execute(null);
        vm.NextTurnCommand.Execute(null);
        Assert.Equal(vm.Combatants[3].Name, vm.CurrentActorName);
        Assert.Equal("Goblin", vm.OnDeckName);
        Assert.Equal(1, vm.CurrentRound);

        vm.NextTurnCommand.Execute(null);
        Assert.Equal("Goblin", vm.CurrentActorName);
        Assert.Equal(2, vm.CurrentRound);

        // A hidden seat takes no turn: the seat after it is on deck, and Next Turn makes it current.
        vm.Combatants[1].Combatant.IsHidden = true;
        db.SaveChanges();
        vm.RefreshFromDatabase();
        Assert.True(vm.Combatants[2].IsOnDeck);
        vm.NextTurnCommand.Execute(null);
        Assert.True(vm.Combatants[2].IsCurrentTurn);

        // The screen is kept, with its timer, between visits.
        main.ShowHospitalCommand.Execute(null);
        main.ShowEncounterCommand.Execute(null);
        Assert.Same(vm, main.Content);
        window.Close();
    }

    [AvaloniaFact]
    public void A_card_takes_conditions_damage_a_new_initiative_and_removal()
    {
        using var db = SaveFile.Open();
        var (window, main) = Open(db);
        main.ShowEncounterCommand.Execute(null);
        var vm = (EncounterViewModel)main.Content!;

        var card = vm.Combatants.Single(c => c.Name == "Boudicca");
        // The shared conditions come with the save, in the main window's list.
        card.SelectedConditionToApply = main.AvailableConditions.Single(c => c.Label == "Poisoned");
        card.Damage = 40;
        Dispatcher.UIThread.RunJobs();
        Assert.Equal(["Poisoned"], card.ActiveConditions.Select(c => c.Name));
        Assert.Null(card.SelectedConditionToApply);
        Assert.True(card.IsCritical);
        Assert.Equal(40, Seeded(db, "Boudicca").Damage);

        // An initiative below everyone's puts the card last.
        card.EditCommand.Execute(null);
        card.EditInitiative = -5;
        card.GrantSaveCommand.Execute(null);
        Assert.Equal("Boudicca", vm.Combatants[^1].Name);

        vm.Combatants[^1].RemoveCommand.Execute(null);
        Assert.Equal(["Mr. Jebb"], vm.Combatants.Select(c => c.Name));
        window.Close();
    }

    /// <summary>
    /// Removing the combatant whose turn it is hands the turn to the one after it, as Next Turn
    /// would, with its clock started and the round unchanged.
    /// </summary>
    [AvaloniaFact]
    public void Removing_the_current_combatant_hands_the_turn_to_the_next_in_order()
    {
        using var db = SaveFile.Open();
        var (window, main) = Open(db);
        main.ShowEncounterCommand.Execute(null);
        var vm = (EncounterViewModel)main.Content!;
        // Below any roll the goblin sits last; adding it starts the first seat's turn, and Next
        // Turn gives it to the second.
        vm.NewActorName = "Goblin";
        vm.NewActorInitiative = -30;
        vm.AddActorCombatantCommand.Execute(null);
        vm.NextTurnCommand.Execute(null);

        vm.Combatants[1].RemoveCommand.Execute(null);
        Assert.Equal("Goblin", vm.CurrentActorName);
        Assert.NotNull(vm.Combatants[1].Combatant.TurnStartedUtc);
        Assert.Equal(1, vm.CurrentRound);
        window.Close();
    }

    /// <summary>
    /// A Dexterity left unset counts as 10, as on the sheet, so it adds nothing to the rolled
    /// initiative; a spawned goblin's card and initiative editor carry its own +2, which a typed
    /// roll adds to.
    /// </summary>
    [AvaloniaFact]
    public void An_unset_dexterity_adds_nothing_and_a_spawned_monster_keeps_its_own_bonus()
    {
        using var db = SaveFile.Open();
        var (window, main) = Open(db);
        // Opening the sheet stores Boudicca's untyped scores as 0, "not set".
        main.SelectCharacterCommand.Execute(Seeded(db, "Boudicca"));
        main.ShowEncounterCommand.Execute(null);
        var vm = (EncounterViewModel)main.Content!;
        var boudicca = vm.Combatants.Single(c => c.Name == "Boudicca");
        Assert.Equal((0, (double)boudicca.Roll), (boudicca.InitiativeBonus, boudicca.Initiative));

        EncounterTracker.Spawn(db, vm.SelectedEncounter!.Id, db.Monsters.Single(m => m.Label == "Goblin").Id, 1);
        vm.RefreshFromDatabase();
        Assert.Equal(2, vm.Combatants.Single(c => c.Name.StartsWith("Goblin")).InitiativeBonus);
        // The editor as Edit Initiative builds it over the cards.
        var editor = new EditInitiativeViewModel(db, vm.SelectedEncounter!, vm.Combatants.Select(c => c.Combatant), () => { });
        var goblin = editor.Rows.Single(r => r.Name.StartsWith("Goblin"));
        goblin.InitiativeRoll = 10;
        Assert.Equal(12, goblin.Initiative);
        window.Close();
    }

    [AvaloniaFact]
    public void The_hospital_lists_the_hurt_most_hurt_first_and_lets_the_healed_go()
    {
        using var db = SaveFile.Open();
        // 5 of 29 is a smaller share than 30 of 45.
        Seeded(db, "Mr. Jebb").Damage = 5;
        Seeded(db, "Boudicca").Damage = 30;
        db.SaveChanges();
        var (window, main) = Open(db);

        main.ShowHospitalCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        var vm = Assert.IsType<HospitalViewModel>(main.Content);
        Assert.True(main.IsHospitalActive);
        Assert.Equal(["Boudicca", "Mr. Jebb"], vm.Patients.Select(p => p.Name));
        Assert.Contains(window.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "Boudicca");

        vm.Patients[0].Damage = 0;
        Assert.Equal(["Mr. Jebb"], vm.Patients.Select(p => p.Name));
        Assert.Equal(0, Seeded(db, "Boudicca").Damage);
        window.Close();
    }
}
