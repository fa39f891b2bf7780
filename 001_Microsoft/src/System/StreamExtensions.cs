/*
 * Reads exactly count bytes into the buffer at offset, looping because one ReadAsync call may
 * return fewer bytes than requested.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace System;

internal static class StreamExtensions
{
    public static async Task ReadExactlyAsync(this Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        int totalBytesRead = 0;
        int bytesRemainingToRead = count;

        if (!stream.CanRead)
        {
            throw new InvalidOperationException("The stream does not support reading.");
        }

        while (bytesRemainingToRead > 0)
        {
            // With count 10 and a first read of 4, the next call fills from offset + 4 for the
            // remaining 6 bytes.
            int bytesRead = await stream.ReadAsync(buffer, offset + totalBytesRead, bytesRemainingToRead, cancellationToken);
            // Zero bytes means the stream has ended, so the loop would otherwise never finish.
            if (bytesRead == 0)
            {
                throw new EndOfStreamException($"End of stream reached before reading all {count} bytes.");
            }

            totalBytesRead += bytesRead;
            bytesRemainingToRead -= bytesRead;
        }
    }
}
