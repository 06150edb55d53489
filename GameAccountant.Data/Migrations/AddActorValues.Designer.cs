using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddActorValues
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddFeedback's, plus the actor_values table and
        /// roll_part.scale_lookup_label. SQLite rebuilds a table from it to change a foreign key or a
        /// column, and data operations read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddFeedback.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.ActorValue", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<int>("LookupValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("lookup_value");

                    b.Property<int>("MaxLookup")
                        .HasColumnType("INTEGER")
                        .HasColumnName("max_lookup");

                    b.Property<int>("MinLookup")
                        .HasColumnType("INTEGER")
                        .HasColumnName("min_lookup");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId");

                    b.HasIndex("CampaignId", "ActorId", "Label");

                    b.ToTable("actor_values", (string)null);
                });

            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    b.Property<string>("ScaleLookupLabel")
                        .HasColumnType("TEXT")
                        .HasColumnName("scale_lookup_label");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorValue", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });
        }
    }
}
