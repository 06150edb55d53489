using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddTurnSpans
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddSubclasses's, plus encounter_turn.game_time_start and
        /// game_time_end. SQLite rebuilds a table from it to change a foreign key or a column, and data
        /// operations read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddSubclasses.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.EncounterTurn", b =>
                {
                    b.Property<long>("GameTimeEnd")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time_end");

                    b.Property<long>("GameTimeStart")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time_start");
                });
        }
    }
}
