using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class CampaignRulesets
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: CampaignOwnership's, plus the ruleset table and
        /// campaign.ruleset_id. SQLite rebuilds a table from it to change a foreign key or a column,
        /// and data operations read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            CampaignOwnership.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.Property<Guid>("RulesetId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ruleset_id");

                    b.HasIndex("RulesetId");
                });

            modelBuilder.Entity("GameAccountant.Domain.Ruleset", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<Guid?>("ParentRulesetId")
                        .HasColumnType("TEXT")
                        .HasColumnName("parent_ruleset_id");

                    b.Property<string>("RulesetUrl")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ruleset_url");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("version");

                    b.HasKey("Id");

                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.HasIndex("ParentRulesetId");

                    b.ToTable("ruleset");
                });

            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.HasOne("GameAccountant.Domain.Ruleset", null)
                        .WithMany()
                        .HasForeignKey("RulesetId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Ruleset", b =>
                {
                    b.HasOne("GameAccountant.Domain.Ruleset", null)
                        .WithMany()
                        .HasForeignKey("ParentRulesetId");
                });
        }
    }
}
