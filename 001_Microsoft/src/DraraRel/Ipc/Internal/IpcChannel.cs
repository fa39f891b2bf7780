/*
 * Writes and reads one framed message on a stream. The writer serialises to UTF-8 JSON, sends the
 * body's length as a header, then the body, then flushes. The reader reads the header, then
 * exactly that many bytes, then deserialises them.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace DraraRel.Ipc.Internal;

/// <summary>
/// The agent's IPC framing: each message is a 4-byte little-endian length header followed by that many bytes of
/// UTF-8 JSON.
/// </summary>
internal static class IpcChannel
{
    /// <summary>
    /// Enums travel as their names rather than numbers, so renaming an enum member changes what
    /// goes over the wire.
    /// </summary>
    private static readonly JsonSerializerOptions SerializerOptions = new() { Converters = { new JsonStringEnumConverter() } };

    public static async Task WriteMessageAsync<T>(Stream stream, T message, CancellationToken cancellationToken)
    {
        var body = JsonSerializer.SerializeToUtf8Bytes(message, SerializerOptions);
        var header = BitConverter.GetBytes(body.Length);
        await stream.WriteAsync(header, 0, header.Length, cancellationToken);
        await stream.WriteAsync(body, 0, body.Length, cancellationToken);
        await stream.FlushAsync(cancellationToken);
    }

    public static async Task<T> ReadMessageAsync<T>(Stream stream, CancellationToken cancellationToken)
    {
        var header = new byte[sizeof(int)];
        // ReadExactlyAsync waits until the whole buffer is filled and throws if the stream ends
        // first, so a cut-off message fails instead of being parsed half-read.
        await stream.ReadExactlyAsync(header, 0, header.Length, cancellationToken);
        var body = new byte[BitConverter.ToInt32(header, 0)];
        await stream.ReadExactlyAsync(body, 0, body.Length, cancellationToken);
        // A body that is the JSON literal null deserialises to null and becomes an
        // InvalidDataException, so callers never receive null.
        return JsonSerializer.Deserialize<T>(body, SerializerOptions)
               ?? throw new InvalidDataException("The IPC message was empty.");
    }
}
