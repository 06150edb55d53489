/*
 * Reads an encounter workbook through ClosedXML into an EncounterWorkbook, and writes a starter
 * template for a campaign. TryRead finds sheets by trimmed, case-insensitive name. It reads the
 * Encounter sheet as field and value pairs, then reads the Monsters and Extras rows by finding
 * each column through the header row. The template writes the same headers and field names the
 * reader looks for, and ties the Monster column to a hidden list of the bestiary's labels.
 */
using ClosedXML.Excel;

using GameAccountant.Data;

namespace ImportXlsxGameAccountant;

/// <summary>A monster row as a sheet gives it, a null initiative meaning the fight rolls for it.</summary>
public readonly record struct MonsterRow( string Name, int Count, int? Initiative, bool Hidden );

/// <summary>An extra as a sheet gives it; hit points, when given, mean an actor too.</summary>
public readonly record struct ExtraRow( string Name, double Initiative, int Ac, int? HitPoints, bool Hidden );

/// <summary>A workbook read in: the encounter's facts, plus the Monsters and Extras sheets' rows.</summary>
public sealed class EncounterWorkbook
{
	public string Label { get; init; } = string.Empty;
	public string Location { get; init; } = string.Empty;
	public string Description { get; init; } = string.Empty;
	/// <summary>
	/// Defaults to true, and TryRead only clears it when the sheet's value starts with N. So "No"
	/// or "nope" leave the party out, while a blank or "maybe" enrolls it.
	/// </summary>
	public bool EnrollParty { get; init; } = true;
	public IReadOnlyList<MonsterRow> Monsters { get; init; } = Array.Empty<MonsterRow>();
	public IReadOnlyList<ExtraRow> Extras { get; init; } = Array.Empty<ExtraRow>();

	/// <summary>Reads the workbook at the path; a message where this one is not what the sheets are said to be.</summary>
	public static bool TryRead( string path, out EncounterWorkbook? workbook, out string error )
	{
		// Cleared first so the out parameter is assigned on every failing path, the catch
		// included.
		workbook = null;
		try
		{
			using var book = new XLWorkbook( path );
			var monsters = Sheet( book, "Monsters" );
			var extras = Sheet( book, "Extras" );
			var encounter = Sheet( book, "Encounter" );
			// Either sheet alone is enough; the missing one reads as no rows. A missing Encounter
			// sheet gives empty facts, so every property keeps its default.
			if( monsters is null && extras is null )
			{
				error = "No Monsters or Extras sheet was found. This does not look like an encounter workbook.";
				return false;
			}
			var facts = ReadFacts( encounter );
			workbook = new EncounterWorkbook
			{
				Label = facts.GetValueOrDefault( "Label" ) ?? string.Empty,
				Location = facts.GetValueOrDefault( "Location" ) ?? string.Empty,
				Description = facts.GetValueOrDefault( "Description" ) ?? string.Empty,
				EnrollParty = !( facts.GetValueOrDefault( "Enroll the party" ) ?? "Yes" ).StartsWith( "N", StringComparison.OrdinalIgnoreCase ),
				Monsters = ReadMonsters( monsters ),
				Extras = ReadExtras( extras ),
			};
			error = string.Empty;
			return true;
		}
		catch( Exception exception ) when( exception is not OutOfMemoryException and not StackOverflowException )
		{
			// The library's message is carried into the error for the one who opened the file.
			// Out-of-memory and stack overflow are left to propagate.
			error = "The file could not be read as a workbook: " + exception.Message;
			return false;
		}
	}

	/// <summary>Writes a template carrying the campaign's bestiary, with its validated list on the Monster column so
	/// the name is picked rather than guessed.</summary>
	public static void WriteTemplate( GameDb db, Guid campaignId, string path )
	{
		ArgumentNullException.ThrowIfNull( db );
		var bestiary = CampaignContent.Bestiary( db, campaignId ).Select( m => m.Label ).ToList();
		using var book = new XLWorkbook();

		var encounter = book.Worksheets.Add( "Encounter" );
		encounter.Cell( 1, 1 ).Value = "Field";
		encounter.Cell( 1, 2 ).Value = "Value";
		encounter.Row( 1 ).Style.Font.SetBold();
		// These field names are the keys TryRead looks up, so renaming one here means a filled-in
		// template no longer reads that fact.
		string[][] facts = [ [ "Label", "Ambush at the Ford" ], [ "Location", "The river crossing" ], [ "Description", "" ], [ "Enroll the party", "Yes" ] ];
		for( var i = 0; i < facts.Length; i++ )
		{
			encounter.Cell( i + 2, 1 ).Value = facts[ i ][ 0 ];
			encounter.Cell( i + 2, 2 ).Value = facts[ i ][ 1 ];
		}
		encounter.Column( 1 ).Width = 18;
		encounter.Column( 2 ).Width = 40;

		var monsters = book.Worksheets.Add( "Monsters" );
		monsters.Cell( 1, 1 ).Value = "Monster";
		monsters.Cell( 1, 2 ).Value = "Count";
		monsters.Cell( 1, 3 ).Value = "Initiative";
		monsters.Cell( 1, 4 ).Value = "Hidden";
		monsters.Row( 1 ).Style.Font.SetBold();
		// The first bestiary label as an example, or blank when the bestiary is empty.
		monsters.Cell( 2, 1 ).Value = bestiary.FirstOrDefault() ?? string.Empty;
		monsters.Cell( 2, 2 ).Value = 1;
		monsters.Cell( 2, 4 ).Value = "No";
		monsters.Column( 1 ).Width = 30;

		var extras = book.Worksheets.Add( "Extras" );
		extras.Cell( 1, 1 ).Value = "Name";
		extras.Cell( 1, 2 ).Value = "Initiative";
		extras.Cell( 1, 3 ).Value = "AC";
		extras.Cell( 1, 4 ).Value = "Hit points";
		extras.Cell( 1, 5 ).Value = "Hidden";
		extras.Row( 1 ).Style.Font.SetBold();
		extras.Cell( 2, 1 ).Value = "Falling Rocks";
		extras.Cell( 2, 2 ).Value = 20;
		extras.Cell( 2, 5 ).Value = "No";
		extras.Column( 1 ).Width = 30;

		var list = book.Worksheets.Add( "Bestiary" );
		for( var i = 0; i < bestiary.Count; i++ )
			list.Cell( i + 1, 1 ).Value = bestiary[ i ];
		list.Visibility = XLWorksheetVisibility.Hidden;
		// The validation is only added when the bestiary has labels. It spans rows 1 to Count of
		// the hidden sheet, and it covers Monster cells down to row 200 only.
		if( bestiary.Count > 0 )
			monsters.Range( "A2:A200" ).CreateDataValidation().List( list.Range( 1, 1, bestiary.Count, 1 ), true );

		book.SaveAs( path );
	}

	/// <summary>
	/// Only the sheet's own name is trimmed, so a tab named " monsters " still matches "Monsters".
	/// </summary>
	private static IXLWorksheet? Sheet( XLWorkbook book, string name ) =>
		book.Worksheets.FirstOrDefault( s => string.Equals( s.Name.Trim(), name, StringComparison.OrdinalIgnoreCase ) );

	private static Dictionary<string, string> ReadFacts( IXLWorksheet? sheet )
	{
		// Keys ignore case, and TryAdd keeps the first of any repeated field. A blank value is
		// dropped, so that field falls back to its default.
		var facts = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
		if( sheet is null ) return facts;
		foreach( var row in sheet.RowsUsed() )
		{
			var field = row.Cell( 1 ).GetString().Trim();
			var value = row.Cell( 2 ).GetString().Trim();
			if( field.Length > 0 && value.Length > 0 && !field.Equals( "Field", StringComparison.OrdinalIgnoreCase ) )
				facts.TryAdd( field, value );
		}
		return facts;
	}

	private static List<MonsterRow> ReadMonsters( IXLWorksheet? sheet )
	{
		var rows = new List<MonsterRow>();
		if( sheet is null ) return rows;
		// A header that is missing falls back to columns 1, 2 and 3 in turn. Hidden has no
		// fallback: 0 stands for no such column, and then no row is hidden.
		var (monster, count, initiative) = Columns( sheet, "Monster", "Count", "Initiative" );
		var hidden = Column( sheet, "Hidden" ) ?? 0;
		// The first used row is taken as the header, whatever it holds.
		foreach( var row in sheet.RowsUsed().Skip( 1 ) )
		{
			var name = row.Cell( monster ).GetString().Trim();
			if( name.Length == 0 ) continue;
			rows.Add( new MonsterRow(
				name,
				Math.Max( 1, Whole( row.Cell( count ) ) ?? 1 ),
				Whole( row.Cell( initiative ) ),
				hidden != 0 && SaysYes( row.Cell( hidden ) ) ) );
		}
		return rows;
	}

	private static List<ExtraRow> ReadExtras( IXLWorksheet? sheet )
	{
		var rows = new List<ExtraRow>();
		if( sheet is null ) return rows;
		var (name, initiative, ac) = Columns( sheet, "Name", "Initiative", "AC" );
		// Either header is accepted. Without one, no extra gets hit points and none becomes an
		// actor.
		var hitPoints = Column( sheet, "Hit points" ) ?? Column( sheet, "HP" ) ?? 0;
		var hidden = Column( sheet, "Hidden" ) ?? 0;
		foreach( var row in sheet.RowsUsed().Skip( 1 ) )
		{
			var extra = row.Cell( name ).GetString().Trim();
			if( extra.Length == 0 ) continue;
			rows.Add( new ExtraRow(
				extra,
				Whole( row.Cell( initiative ) ) ?? 0,
				Whole( row.Cell( ac ) ) ?? 0,
				hitPoints == 0 ? null : Whole( row.Cell( hitPoints ) ),
				hidden != 0 && SaysYes( row.Cell( hidden ) ) ) );
		}
		return rows;
	}

	// Columns read by header: a sheet that reorders its columns still reads right.
	private static (int first, int second, int third) Columns( IXLWorksheet sheet, string first, string second, string third ) =>
		( Column( sheet, first ) ?? 1, Column( sheet, second ) ?? 2, Column( sheet, third ) ?? 3 );

	private static int? Column( IXLWorksheet sheet, string header )
	{
		// Only the header row is searched, and the leftmost matching cell wins.
		foreach( var cell in sheet.Row( 1 ).CellsUsed() )
			if( string.Equals( cell.GetString().Trim(), header, StringComparison.OrdinalIgnoreCase ) )
				return cell.Address.ColumnNumber;
		return null;
	}

	/// <summary>
	/// Text that is not a number gives null. Math.Round rounds halves to even, so 2.5 gives 2 and
	/// 3.5 gives 4.
	/// </summary>
	private static int? Whole( IXLCell cell ) => cell.TryGetValue( out double number ) ? (int) Math.Round( number ) : null;

	/// <summary>
	/// "Yes", "Y" and "yep" count as yes. A blank or "No" does not.
	/// </summary>
	private static bool SaysYes( IXLCell cell ) => cell.GetString().Trim().StartsWith( "Y", StringComparison.OrdinalIgnoreCase );
}
