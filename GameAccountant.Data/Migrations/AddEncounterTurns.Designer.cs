using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddEncounterTurns
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddMonsterTables's, plus the encounter_turn table. SQLite
        /// rebuilds a table from it to change a foreign key or a column, and data operations read their
        /// column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddMonsterTables.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.EncounterTurn", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<Guid>("EncounterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("encounter_id");

                    b.Property<int?>("HitPoints")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hit_points");

                    b.Property<string>("Note")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("note");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("Round")
                        .HasColumnType("INTEGER")
                        .HasColumnName("round");

                    b.Property<int>("Turn")
                        .HasColumnType("INTEGER")
                        .HasColumnName("turn");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId");

                    b.HasIndex("EncounterId");

                    b.ToTable("encounter_turn");
                });

            modelBuilder.Entity("GameAccountant.Domain.EncounterTurn", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.HasOne("GameAccountant.Domain.Encounter", null)
                        .WithMany()
                        .HasForeignKey("EncounterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
