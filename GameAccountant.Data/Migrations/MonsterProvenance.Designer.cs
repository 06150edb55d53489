using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class MonsterProvenance
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: CampaignRulesets's, plus monster.ruleset_id. SQLite rebuilds
        /// a table from it to change a foreign key or a column, and data operations read their column
        /// types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            CampaignRulesets.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.Monster", b =>
                {
                    b.Property<Guid?>("RulesetId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ruleset_id");

                    b.HasIndex("RulesetId");
                });

            modelBuilder.Entity("GameAccountant.Domain.Monster", b =>
                {
                    b.HasOne("GameAccountant.Domain.Ruleset", null)
                        .WithMany()
                        .HasForeignKey("RulesetId")
                        .OnDelete(DeleteBehavior.SetNull);
                });
        }
    }
}
