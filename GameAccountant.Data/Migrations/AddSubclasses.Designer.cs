using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddSubclasses
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>
        /// The model after this migration: AddMonsterRollTemplates's, plus actor_class.parent_class_id.
        /// SQLite rebuilds a table from it to change a foreign key or a column, and data operations
        /// read their column types from it.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            AddMonsterRollTemplates.Build(modelBuilder);

            modelBuilder.Entity("GameAccountant.Domain.ActorClass", b =>
                {
                    b.Property<Guid?>("ParentClassId")
                        .HasColumnType("TEXT")
                        .HasColumnName("parent_class_id");

                    b.HasIndex("ParentClassId");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorClass", b =>
                {
                    b.HasOne("GameAccountant.Domain.ActorClass", null)
                        .WithMany()
                        .HasForeignKey("ParentClassId");
                });
        }
    }
}
