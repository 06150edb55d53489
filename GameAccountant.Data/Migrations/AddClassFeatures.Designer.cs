using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddClassFeatures
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddCharacterDetails's, plus the class_feature table. SQLite
        /// rebuilds a table from it to change a foreign key or a column, and data operations read their
        /// column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddCharacterDetails.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.ClassFeature", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorClassId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_class_id");

                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("DescriptionMd")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description_md");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<int>("Level")
                        .HasColumnType("INTEGER")
                        .HasColumnName("level");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId");

                    b.HasIndex("ActorClassId", "Label", "Level")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("class_feature");
                });

            modelBuilder.Entity("GameAccountant.Domain.ClassFeature", b =>
                {
                    b.HasOne("GameAccountant.Domain.ActorClass", null)
                        .WithMany()
                        .HasForeignKey("ActorClassId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });
        }
    }
}
