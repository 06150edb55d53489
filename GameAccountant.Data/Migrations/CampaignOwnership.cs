/*
 * Schema migration that makes the campaign_id column on the actor and counter_reset_type tables
 * required and ties both to the campaign table. Up runs in a fixed order. Raw SQL first fills any
 * NULL campaign_id with the legacy campaign id, then the two foreign keys are dropped and both
 * columns become NOT NULL. The three seeded counter_reset_type rows are then repointed through
 * UpdateData, and the foreign keys return with Restrict on delete. Down walks the same steps
 * backwards, making the columns nullable again before it writes NULL into the seeded rows.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace GameAccountant.Data.Migrations;

/// <summary>
/// Make CounterResetType.CampaignId and Actor.CampaignId non-nullable.
/// All rows written before this release belonged to the legacy hardcoded campaign, so we repoint
/// them at its id.
/// </summary>
[DbContext(typeof(GameDb))]
[Migration("20260820193111_CampaignOwnership")]
public partial class CampaignOwnership : Migration
{
    protected override void Up( MigrationBuilder migrationBuilder )
    {
        // Orphaned NULLs would block the NOT NULL change; repoint them at the legacy campaign first.
        migrationBuilder.Sql( "UPDATE actor SET campaign_id = 'C0000000-0000-0000-0000-000000000001' WHERE campaign_id IS NULL" );
        // Same repair for counter_reset_type, using the same campaign id as the actor update.
        migrationBuilder.Sql( "UPDATE counter_reset_type SET campaign_id = 'C0000000-0000-0000-0000-000000000001' WHERE campaign_id IS NULL" );

        // The foreign keys are dropped around the column change and added again afterwards with Restrict delete behaviour.
        migrationBuilder.DropForeignKey(
            name: "FK_actor_campaign_campaign_id",
            table: "actor");

        migrationBuilder.DropForeignKey(
            name: "FK_counter_reset_type_campaign_campaign_id",
            table: "counter_reset_type");

        // Runs after the SQL updates, so no counter_reset_type row still holds NULL when the
        // column turns NOT NULL.
        migrationBuilder.AlterColumn<Guid>(
            name: "campaign_id",
            table: "counter_reset_type",
            type: "TEXT",
            nullable: false,
            defaultValue: new Guid( "00000000-0000-0000-0000-000000000000" ),
            oldClrType: typeof( Guid ),
            oldType: "TEXT",
            oldNullable: true );

        // Same change for actor, whose NULLs were filled by the first SQL statement.
        migrationBuilder.AlterColumn<Guid>(
            name: "campaign_id",
            table: "actor",
            type: "TEXT",
            nullable: false,
            defaultValue: new Guid( "00000000-0000-0000-0000-000000000000" ),
            oldClrType: typeof( Guid ),
            oldType: "TEXT",
            oldNullable: true );

        // Point the seeded CounterResetType rows at the legacy campaign.
        migrationBuilder.UpdateData(
            table: "counter_reset_type",
            keyColumn: "id",
            keyValue: new Guid( "b2000000-0000-0000-0000-000000000001" ),
            column: "campaign_id",
            value: new Guid( "c0000000-0000-0000-0000-000000000001" ) );

        // Second seeded row, repointed to the same campaign id.
        migrationBuilder.UpdateData(
            table: "counter_reset_type",
            keyColumn: "id",
            keyValue: new Guid( "b2000000-0000-0000-0000-000000000002" ),
            column: "campaign_id",
            value: new Guid( "c0000000-0000-0000-0000-000000000001" ) );

        // Third and last seeded row, repointed to the same campaign id.
        migrationBuilder.UpdateData(
            table: "counter_reset_type",
            keyColumn: "id",
            keyValue: new Guid( "b2000000-0000-0000-0000-000000000003" ),
            column: "campaign_id",
            value: new Guid( "c0000000-0000-0000-0000-000000000001" ) );

        // Added back only once both columns are NOT NULL. Restrict means a campaign that still has
        // actors cannot be deleted.
        migrationBuilder.AddForeignKey(
            name: "FK_actor_campaign_campaign_id",
            table: "actor",
            column: "campaign_id",
            principalTable: "campaign",
            principalColumn: "id",
            onDelete: ReferentialAction.Restrict );

        // Same Restrict rule for counter reset types, so a campaign with any of them left cannot
        // be deleted.
        migrationBuilder.AddForeignKey(
            name: "FK_counter_reset_type_campaign_campaign_id",
            table: "counter_reset_type",
            column: "campaign_id",
            principalTable: "campaign",
            principalColumn: "id",
            onDelete: ReferentialAction.Restrict );
    }

    /// <summary>
    /// Only the three seeded counter_reset_type rows get NULL back here. Rows changed by the raw
    /// SQL in Up keep the legacy campaign id.
    /// </summary>
    protected override void Down( MigrationBuilder migrationBuilder )
    {
        // Dropped before the columns are altered, mirroring the order in Up.
        migrationBuilder.DropForeignKey(
            name: "FK_actor_campaign_campaign_id",
            table: "actor" );

        migrationBuilder.DropForeignKey(
            name: "FK_counter_reset_type_campaign_campaign_id",
            table: "counter_reset_type" );

        // Must run before the UpdateData calls below, since writing NULL into a column that is
        // still NOT NULL would be rejected.
        migrationBuilder.AlterColumn<Guid>(
            name: "campaign_id",
            table: "counter_reset_type",
            type: "TEXT",
            nullable: true,
            oldClrType: typeof( Guid ),
            oldType: "TEXT" );

        migrationBuilder.AlterColumn<Guid>(
            name: "campaign_id",
            table: "actor",
            type: "TEXT",
            nullable: true,
            oldClrType: typeof( Guid ),
            oldType: "TEXT" );

        // First seeded row loses its campaign link.
        migrationBuilder.UpdateData(
            table: "counter_reset_type",
            keyColumn: "id",
            keyValue: new Guid( "b2000000-0000-0000-0000-000000000001" ),
            column: "campaign_id",
            value: null );

        migrationBuilder.UpdateData(
            table: "counter_reset_type",
            keyColumn: "id",
            keyValue: new Guid( "b2000000-0000-0000-0000-000000000002" ),
            column: "campaign_id",
            value: null );

        migrationBuilder.UpdateData(
            table: "counter_reset_type",
            keyColumn: "id",
            keyValue: new Guid( "b2000000-0000-0000-0000-000000000003" ),
            column: "campaign_id",
            value: null );

        // Re-added without onDelete, so EF applies its default action (NoAction) instead of the
        // Restrict set in Up.
        migrationBuilder.AddForeignKey(
            name: "FK_actor_campaign_campaign_id",
            table: "actor",
            column: "campaign_id",
            principalTable: "campaign",
            principalColumn: "id" );

        // Same default-action foreign key for counter_reset_type.
        migrationBuilder.AddForeignKey(
            name: "FK_counter_reset_type_campaign_campaign_id",
            table: "counter_reset_type",
            column: "campaign_id",
            principalTable: "campaign",
            principalColumn: "id" );
    }
}
