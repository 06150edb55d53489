using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class CampaignOwnership
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddTurnSpans's, plus the required campaign_id of actor and
        /// counter_reset_type. SQLite rebuilds a table from it to change a foreign key or a column, and
        /// data operations read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddTurnSpans.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    b.Property<Guid?>("CampaignId")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");
                });

            modelBuilder.Entity("GameAccountant.Domain.CounterResetType", b =>
                {
                    b.Property<Guid?>("CampaignId")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");
                });

            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.CounterResetType", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });
        }
    }
}
