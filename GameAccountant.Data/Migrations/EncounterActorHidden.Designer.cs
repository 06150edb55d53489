using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class EncounterActorHidden
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddVendorTable's, plus encounter_actor.is_hidden. SQLite
        /// rebuilds a table from it to change a foreign key or a column, and data operations read their
        /// column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddVendorTable.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
                {
                    b.Property<bool>("IsHidden")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_hidden");
                });
        }
    }
}
