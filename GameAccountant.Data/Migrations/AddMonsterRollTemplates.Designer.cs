using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddMonsterRollTemplates
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddEncounterTurns's, plus roll_definition.monster_id. SQLite
        /// rebuilds a table from it to change a foreign key or a column, and data operations read their
        /// column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddEncounterTurns.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.Property<Guid?>("MonsterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("monster_id");

                    b.HasIndex("MonsterId");
                });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.HasOne("GameAccountant.Domain.Monster", null)
                        .WithMany()
                        .HasForeignKey("MonsterId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
