/*
 * Checks the stored-block encoder. A final block must inflate back through the framework's
 * DeflateStream, the bytes taken from a DeflateInput are bounded by the output room and by a block
 * cap, and null input gives an empty block.
 */
using System.IO;
using System.IO.Compression;
using Unity.IO.Compression;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CopyEncoderTests
{
	static int Encode(byte[] data, byte[] output, bool isFinal)
	{
		var buffer = new OutputBuffer(output);
		var input = data == null ? null : new DeflateInput { Buffer = data, Count = data.Length };
		new CopyEncoder().GetBlock(input, buffer, isFinal);
		return buffer.BytesWritten;
	}

	[Fact]
	public void FinalStoredBlockInflatesBackToItsInput()
	{
		var data = new byte[1000];
		for (int i = 0; i < data.Length; i++) data[i] = (byte)(i * 7);
		var output = new byte[2000];
		int written = Encode(data, output, true);

		// The 1000 data bytes come with 5 header bytes: one carrying the final flag and stored
		// type, then the length and its complement at two bytes each.
		Assert.Equal(1005, written);
		var inflated = new MemoryStream();
		new DeflateStream(new MemoryStream(output, 0, written), CompressionMode.Decompress).CopyTo(inflated);
		Assert.Equal(data, inflated.ToArray());
	}

	[Fact]
	public void BlockIsCappedByFreeRoomAndBlockSizeAndNullInputWritesAnEmptyBlock()
	{
		var input = new DeflateInput { Buffer = new byte[100], Count = 100 };
		new CopyEncoder().GetBlock(input, new OutputBuffer(new byte[25]), false);
		// Of the 25 bytes of room, 5 go to the header, so 20 data bytes are taken, leaving 80.
		Assert.Equal(20, input.StartIndex);
		Assert.Equal(80, input.Count);

		var large = new DeflateInput { Buffer = new byte[70000], Count = 70000 };
		new CopyEncoder().GetBlock(large, new OutputBuffer(new byte[80000]), false);
		// With ample room, a block takes at most 65531 bytes; with its 5-byte header that makes
		// 65536.
		Assert.Equal(65531, large.StartIndex);

		var output = new byte[10];
		Assert.Equal(5, Encode(null, output, true));
		// An empty final stored block is byte 1 (final bit set, stored type), then length 0 and
		// complement 0xFFFF.
		Assert.Equal(new byte[] { 1, 0, 0, 0xFF, 0xFF }, output[..5]);
	}
}
