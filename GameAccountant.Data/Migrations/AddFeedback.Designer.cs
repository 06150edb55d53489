using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddFeedback
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: PourProvenance's, plus the feedback table. SQLite rebuilds a
        /// table from it to change a foreign key or a column, and data operations read their column
        /// types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            PourProvenance.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.FeedbackEntry", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("AppVersion")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("app_version");

                    b.Property<string>("Author")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("author");

                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("category");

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

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.ToTable("feedback", (string)null);
                });
        }
    }
}
