/*
 * Writes one Deflate stored (uncompressed) block. It writes a three-bit header and pads to a byte
 * boundary, then writes the length and its one's complement, then the raw bytes taken from the
 * input.
 */
using System;

namespace Unity.IO.Compression {
	internal class CopyEncoder
	{
		const int PaddingSize = 5; 
		const int MaxUncompressedBlockSize = 65536; 

		public CopyEncoder()
		{

		}

		public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal ) {
			int count = 0;
			 if (input != null) {
				// Reserves PaddingSize bytes for the header and length fields. A null input gives
				// an empty block.
				count = System.Math.Min (input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
				if (count > MaxUncompressedBlockSize - PaddingSize) {
					count = MaxUncompressedBlockSize - PaddingSize;
				}
			}
			
			if (isFinal) {
				output.WriteBits (3, 0x1);
			} else {
				output.WriteBits (3, 0x0);
			}
			output.FlushBits ();

			WriteLenNLen ((ushort)count, output);

			if (input != null && count > 0) {
				output.WriteBytes (input.Buffer, input.StartIndex, count);
				input.ConsumeBytes (count);
			}
		}

		private void WriteLenNLen(ushort len, OutputBuffer output) {
			
			output.WriteUInt16 (len);
			
			// NLEN is the bitwise complement of LEN, so 5 (0x0005) gives 0xFFFA.
			ushort lenNeg = (ushort)~len;
			output.WriteUInt16 (lenNeg);
		}
	} 
}
