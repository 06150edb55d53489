using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddTimeCommands
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddClassFeatures's, plus the time_adjustment_command table.
        /// SQLite rebuilds a table from it to change a foreign key or a column, and data operations
        /// read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddClassFeatures.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.TimeAdjustmentCommand", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int?>("DayChange")
                        .HasColumnType("INTEGER")
                        .HasColumnName("day_change");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<int?>("HourChange")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hour_change");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<int?>("MinuteChange")
                        .HasColumnType("INTEGER")
                        .HasColumnName("minute_change");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId");

                    b.ToTable("time_adjustment_command");
                });

            modelBuilder.Entity("GameAccountant.Domain.TimeAdjustmentCommand", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
