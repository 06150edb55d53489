/*
 * Creates the schema for per-actor currency holdings and their transaction history, then seeds
 * five coin types. Up creates monetary_item first, because bank_asset and bank_transaction both
 * hold foreign keys to it and to an existing actor table. It then inserts the coin rows and adds
 * indexes. Down drops the two dependent tables before monetary_item so that no foreign key points
 * at a missing table. Column types use SQLite names: Guid and DateTime values are stored as TEXT,
 * and bool and int values as INTEGER.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260827000001_AddBankTables")]
    public partial class AddBankTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each coin type has a copper_value that gives its worth in the base unit. deleted_utc
            // marks a soft delete: a null value means the row is live.
            migrationBuilder.CreateTable(
                name: "monetary_item",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    abbreviation = table.Column<string>(type: "TEXT", nullable: false),
                    copper_value = table.Column<int>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is the Guid id alone, so the seeded ids further down must
                    // not collide with rows added later.
                    table.PrimaryKey("PK_monetary_item", x => x.id);
                });

            // Holds one row per actor per coin type, with its current quantity. The unique index
            // created further down is what enforces the one-row-per-pair rule.
            migrationBuilder.CreateTable(
                name: "bank_asset",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    monetary_item_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    quantity = table.Column<int>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Both foreign keys below require the actor table to already contain an id
                    // column when this migration runs.
                    table.PrimaryKey("PK_bank_asset", x => x.id);
                    // With cascade, a hard delete of an actor removes its holdings. Setting
                    // deleted_utc on the actor does not trigger this.
                    table.ForeignKey(
                        name: "FK_bank_asset_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // A hard delete of a coin type also removes every holding of that coin.
                    table.ForeignKey(
                        name: "FK_bank_asset_monetary_item_monetary_item_id",
                        column: x => x.monetary_item_id,
                        principalTable: "monetary_item",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Records each change to a holding as a quantity_change paired with a balance, plus
            // game_time and a real-world timestamp. initiated_by_actor_id has no foreign key here,
            // so the database does not check it against actor.
            migrationBuilder.CreateTable(
                name: "bank_transaction",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    balance = table.Column<int>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    game_time = table.Column<long>(type: "INTEGER", nullable: false),
                    initiated_by_actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    is_transfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    monetary_item_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    quantity_change = table.Column<int>(type: "INTEGER", nullable: false),
                    timestamp_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The transaction history cascades the same way as bank_asset, so
                    // hard-deleting an actor or a coin type also erases its log rows.
                    table.PrimaryKey("PK_bank_transaction", x => x.id);
                    // An actor's transactions are removed along with the actor row itself.
                    table.ForeignKey(
                        name: "FK_bank_transaction_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // Transactions for a coin type are removed when that coin row is hard-deleted.
                    table.ForeignKey(
                        name: "FK_bank_transaction_monetary_item_monetary_item_id",
                        column: x => x.monetary_item_id,
                        principalTable: "monetary_item",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Seeds the coin ladder, with values measured in copper. For example, 3 gp is 3 × 100
            // = 300 cp, and 1 pp equals 1000 / 100 = 10 gp. This insert must run after
            // monetary_item exists and before any holding can reference these ids.
            migrationBuilder.InsertData(
                table: "monetary_item",
                columns: new[] { "id", "abbreviation", "copper_value", "created_utc", "deleted_utc", "label", "origin_node_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("b1000000-0000-0000-0000-000000000001"), "cp", 1, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Copper", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b1000000-0000-0000-0000-000000000002"), "sp", 10, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Silver", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b1000000-0000-0000-0000-000000000003"), "ep", 50, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Electrum", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b1000000-0000-0000-0000-000000000004"), "gp", 100, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Gold", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b1000000-0000-0000-0000-000000000005"), "pp", 1000, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Platinum", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Allows at most one bank_asset row for a given (actor_id, monetary_item_id) pair. A
            // second insert for the same actor and coin fails, so updates must change quantity on
            // the existing row instead.
            migrationBuilder.CreateIndex(
                name: "IX_bank_asset_actor_id_monetary_item_id",
                table: "bank_asset",
                columns: new[] { "actor_id", "monetary_item_id" },
                unique: true);

            // The composite index above leads with actor_id, so it cannot serve lookups by coin
            // alone. This index covers those, including the foreign key checks from monetary_item.
            migrationBuilder.CreateIndex(
                name: "IX_bank_asset_monetary_item_id",
                table: "bank_asset",
                column: "monetary_item_id");

            // Speeds up listing one actor's transaction history and the cascade from actor
            // deletes.
            migrationBuilder.CreateIndex(
                name: "IX_bank_transaction_actor_id",
                table: "bank_transaction",
                column: "actor_id");

            // Speeds up coin-based queries on transactions and the cascade when a coin row is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_bank_transaction_monetary_item_id",
                table: "bank_transaction",
                column: "monetary_item_id");

            // Enforces unique labels only among live rows. After "Gold" is soft-deleted by setting
            // deleted_utc, a new "Gold" row can be inserted, but two live "Gold" rows cannot
            // exist.
            migrationBuilder.CreateIndex(
                name: "IX_monetary_item_label",
                table: "monetary_item",
                column: "label",
                unique: true,
                filter: "\"deleted_utc\" IS NULL");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped before monetary_item because its foreign key references that table.
            migrationBuilder.DropTable(
                name: "bank_asset");

            // Also references monetary_item, so it must be dropped before monetary_item as well.
            migrationBuilder.DropTable(
                name: "bank_transaction");

            // Dropped last, once no table refers to it. The seeded coin rows go with it.
            migrationBuilder.DropTable(
                name: "monetary_item");
        }
    }
}
