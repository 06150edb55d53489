using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class PourProvenance
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: MonsterProvenance's, plus the source_id columns. SQLite
        /// rebuilds a table from it to change a foreign key or a column, and data operations read their
        /// column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            MonsterProvenance.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.CounterResetType", b =>
                {
                    b.Property<Guid?>("SourceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("source_id");
                });

            modelBuilder.Entity("GameAccountant.Domain.Monster", b =>
                {
                    b.Property<Guid?>("SourceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("source_id");
                });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.Property<Guid?>("SourceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("source_id");
                });

            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
                {
                    b.Property<Guid?>("SourceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("source_id");
                });
        }
    }
}
