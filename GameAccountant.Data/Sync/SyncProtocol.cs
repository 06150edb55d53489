using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data.Sync;

/// <summary>
/// One sync with one peer: both sides say hello, check protocol and schema, send their rows and merge
/// what they receive. Every message is one line of JSON ended by a newline.
///
/// <para>The conflict rule is in <see cref="SyncMerge"/>: the larger <c>(updated_utc, origin_node_id)</c>
/// pair wins the row, and monotone columns keep the larger value.</para>
/// </summary>
public static class SyncProtocol
{
    /// <summary>Bumped whenever the line envelope changes shape.</summary>
    public const int Version = 1;

    /// <summary>
    /// The deployed schema, as the name of the last applied migration, or <c>none</c>. Both sides must agree on
    /// it before any rows are exchanged.
    /// </summary>
    public static string SchemaFingerprint(GameDb db) => db.Database.GetAppliedMigrations().LastOrDefault() ?? "none";

    /// <summary>Write one message as a single line of UTF-8 JSON.</summary>
    public static async Task WriteAsync<T>(Stream stream, T message, CancellationToken cancellation)
    {
        byte[] body = JsonSerializer.SerializeToUtf8Bytes(message, Options);
        await stream.WriteAsync(body, cancellation);
        await stream.WriteAsync("\n"u8.ToArray(), cancellation);
        await stream.FlushAsync(cancellation);
    }

    /// <summary>One line, without its newline; <c>null</c> when the other side hung up.</summary>
    public static async Task<string?> ReadLineAsync(Stream stream, CancellationToken cancellation)
    {
        using var line = new MemoryStream();
        var one = new byte[1];

        while (true)
        {
            if (await stream.ReadAsync(one, cancellation) == 0)
            {
                return line.Length == 0 ? null : Encoding.UTF8.GetString(line.ToArray());
            }

            if (one[0] == (byte)'\n')
            {
                return Encoding.UTF8.GetString(line.ToArray());
            }

            line.WriteByte(one[0]);
        }
    }

    private static readonly JsonSerializerOptions Options = new() { WriteIndented = false };

    public static T? Parse<T>(string? line) => line is null ? default : JsonSerializer.Deserialize<T>(line, Options);

    /// <summary>Both directions run through here so a pairing that fails to handshake never half-merges.</summary>
    public static async Task<MergeResult> ExchangeAsync(
        Stream stream,
        Guid nodeId,
        Func<GameDb> openContext,
        SemaphoreSlim databaseGate,
        CancellationToken cancellation)
    {
        GameDb db = openContext();
        try
        {
            await WriteAsync(stream, new SyncHello { NodeId = nodeId, Protocol = Version, Schema = SchemaFingerprint(db) }, cancellation);
            SyncHello? theirs = Parse<SyncHello>(await ReadLineAsync(stream, cancellation));

            if (theirs is null)
            {
                throw new SyncException("The other copy hung up before saying hello.");
            }

            if (theirs.Protocol != Version)
            {
                throw new SyncException($"That copy speaks sync protocol {theirs.Protocol}, this one speaks {Version}.");
            }

            string ourSchema = SchemaFingerprint(db);
            if (!string.Equals(theirs.Schema, ourSchema, StringComparison.Ordinal))
            {
                throw new SyncException($"That copy's schema is at {theirs.Schema}, this one is at {ourSchema}.");
            }

            if (theirs.NodeId == nodeId)
            {
                throw new SyncException("That is this same installation, not another copy.");
            }

            await databaseGate.WaitAsync(cancellation);
            Dictionary<string, TableSnapshot> snapshot;
            try
            {
                snapshot = SyncSnapshot.Read(db);
            }
            finally
            {
                databaseGate.Release();
            }

            Task sending = WriteAsync(stream, snapshot.ToDictionary(kv => kv.Key, kv => kv.Value.Rows), cancellation);
            string? line = await ReadLineAsync(stream, cancellation);
            await sending;

            if (line is null)
            {
                throw new SyncException("The other copy hung up before sending its rows.");
            }

            Dictionary<string, JsonElement> incoming = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(line, Options)
                ?? new Dictionary<string, JsonElement>();

            await databaseGate.WaitAsync(cancellation);
            try
            {
                // Mark the context so its change handling knows these rows come from the other copy.
                db.IsApplyingRemoteChanges = true;
                return SyncMerge.Apply(db, incoming);
            }
            finally
            {
                databaseGate.Release();
            }
        }
        finally
        {
            db.Dispose();
        }
    }
}
