using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddCharacterDetails
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddActorValues's, plus the character_profile table and
        /// game_character.armor_class and speed. SQLite rebuilds a table from it to change a foreign
        /// key or a column, and data operations read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddActorValues.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.CharacterProfile", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("Age")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("age");

                    b.Property<string>("Alignment")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alignment");

                    b.Property<string>("Allies")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("allies");

                    b.Property<string>("Background")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("background");

                    b.Property<string>("Backstory")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("backstory");

                    b.Property<string>("Bonds")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("bonds");

                    b.Property<Guid>("CharacterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("character_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Eyes")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("eyes");

                    b.Property<string>("Faith")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("faith");

                    b.Property<string>("Flaws")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("flaws");

                    b.Property<string>("Gender")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("gender");

                    b.Property<string>("Hair")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("hair");

                    b.Property<string>("Height")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("height");

                    b.Property<string>("Ideals")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ideals");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("PersonalityTraits")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("personality_traits");

                    b.Property<string>("Proficiencies")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("proficiencies");

                    b.Property<string>("Race")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("race");

                    b.Property<string>("Size")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("size");

                    b.Property<string>("Skin")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("skin");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.Property<string>("Weight")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("weight");

                    b.HasKey("Id");

                    b.HasIndex("CharacterId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("character_profile");
                });

            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    b.Property<int>("ArmorClass")
                        .HasColumnType("INTEGER")
                        .HasColumnName("armor_class");

                    b.Property<int>("Speed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("speed");
                });

            modelBuilder.Entity("GameAccountant.Domain.CharacterProfile", b =>
                {
                    b.HasOne("GameAccountant.Domain.GameCharacter", null)
                        .WithOne()
                        .HasForeignKey("GameAccountant.Domain.CharacterProfile", "CharacterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
