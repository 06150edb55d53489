/*
 * Adds a nullable self-referencing parent_class_id column to actor_class so a class row can name
 * another class row as its parent, then seeds twelve subclass rows, each pointing at one of twelve
 * existing rows. Up adds the column, sets it to null on the existing rows, inserts the subclasses,
 * and only then creates the index and the foreign key. Down undoes these steps in reverse,
 * removing the constraint and index before the rows and the column they depend on.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260819235404_AddSubclasses")]
    public partial class AddSubclasses : Migration
    {
        /// <summary>
        /// Entity Framework Core runs this when the database moves forward past this migration; the
        /// step order below matters because the foreign key refers to rows and a column created
        /// earlier in the same method.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable because rows that already exist have no parent to point at,
            // and a base class keeps null here for good.
            migrationBuilder.AddColumn<Guid>(
                name: "parent_class_id",
                table: "actor_class",
                type: "TEXT",
                nullable: true);

            // Every class that already existed is a base class now.
            var baseClasses = new[]
            {
                new Guid("b4000000-0000-0000-0000-000000000001"),
                new Guid("b4000000-0000-0000-0000-000000000002"),
                new Guid("b4000000-0000-0000-0000-000000000003"),
                new Guid("b4000000-0000-0000-0000-000000000004"),
                new Guid("b4000000-0000-0000-0000-000000000005"),
                new Guid("b4000000-0000-0000-0000-000000000006"),
                new Guid("b4000000-0000-0000-0000-000000000007"),
                new Guid("b4000000-0000-0000-0000-000000000008"),
                new Guid("b4000000-0000-0000-0000-000000000009"),
                new Guid("b4000000-0000-0000-0000-00000000000a"),
                new Guid("b4000000-0000-0000-0000-00000000000b"),
                new Guid("b4000000-0000-0000-0000-00000000000c"),
            };
            // Each of the twelve listed rows is written with a null parent; a null parent_class_id
            // is what marks a row as a base class rather than a subclass.
            foreach (var id in baseClasses)
            {
                // UpdateData only changes rows whose id matches, so an id missing from the table
                // affects nothing here.
                migrationBuilder.UpdateData(
                    table: "actor_class",
                    keyColumn: "id",
                    keyValue: id,
                    column: "parent_class_id",
                    value: null);
            }

            // The values in each row match the column list by position, so the two must change
            // together. Each new id equals its parent id plus 0x0c; for example, row 0x0d has
            // parent 0x01 and row 0x18 has parent 0x0c. Every parent is one of the base ids
            // updated above.
            migrationBuilder.InsertData(
                table: "actor_class",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description_md", "hit_die", "label", "origin_node_id", "parent_class_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("b4000000-0000-0000-0000-00000000000d"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A barbarian whose rage stopped asking permission.", 12, "Path of the Berserker", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-00000000000e"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A bard who collects secrets the way others collect coin.", 8, "College of Lore", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-00000000000f"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A cleric whose god is most visible in the wounds that close.", 8, "Life Domain", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000003"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000010"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A druid whose magic is drawn from wherever they are standing.", 8, "Circle of the Land", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000004"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000011"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A fighter who wins by hitting harder, more often, on purpose.", 10, "Champion", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000005"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000012"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A monk for whom an empty hand is the whole armoury.", 8, "Warrior of the Open Hand", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000006"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000013"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A paladin sworn to the oldest promises: honesty, courage, mercy.", 10, "Oath of Devotion", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000007"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000014"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A ranger who has made a study of ending particular things.", 10, "Hunter", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000008"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000015"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A rogue whose hands are faster than most people's decisions.", 8, "Thief", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-000000000009"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000016"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A sorcerer whose bloodline remembers wings and fire.", 6, "Draconic Sorcery", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-00000000000a"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000017"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A warlock whose lender is exactly who you fear it is.", 8, "Fiend Patron", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-00000000000b"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000018"), null, new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null, "A wizard who studies the part of magic that explodes.", 6, "Evoker", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b4000000-0000-0000-0000-00000000000c"), new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified) },
                });

            // Indexes the parent column so that looking up the subclasses of a given class does
            // not need to scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_actor_class_parent_class_id",
                table: "actor_class",
                column: "parent_class_id");

            // NoAction means deleting a base class does not cascade to its subclasses. Their
            // parent_class_id has to be cleared, or the subclass rows removed, before the parent
            // row can go.
            migrationBuilder.AddForeignKey(
                name: "FK_actor_class_actor_class_parent_class_id",
                table: "actor_class",
                column: "parent_class_id",
                principalTable: "actor_class",
                principalColumn: "id",
                onDelete: ReferentialAction.NoAction);
        }

        /// <summary>
        /// Reverses Up in the opposite order, so that nothing still depends on the column when it
        /// is dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key and the index both refer to parent_class_id, so they are removed
            // first; otherwise the DropColumn at the end would act on a column that is still in
            // use.
            migrationBuilder.DropForeignKey("FK_actor_class_actor_class_parent_class_id", "actor_class");
            migrationBuilder.DropIndex("IX_actor_class_parent_class_id", "actor_class");

            // The loop runs from 0x0d to 0x18, which is 13 through 24: twelve ids, the same ones
            // inserted in Up. The x2 format turns each value into two lowercase hex digits, so i =
            // 13 gives "0d" and the id ends in ...00000000000d.
            for (var i = 0x0d; i <= 0x18; i++)
            {
                // Deleting the seeded subclasses keeps them from staying behind as parentless rows
                // that would look like base classes once the column is gone.
                migrationBuilder.DeleteData(
                    "actor_class",
                    "id",
                    new Guid($"b4000000-0000-0000-0000-0000000000{i:x2}"));
            }

            // Dropping the column last discards every parent link, including links on any subclass
            // rows not seeded by this migration.
            migrationBuilder.DropColumn("parent_class_id", "actor_class");
        }
    }
}
