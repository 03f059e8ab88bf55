namespace Unity.IO.Compression {
	/// <summary>
	/// Writes bits and bytes into a given byte array, least significant bit first as deflate packs
	/// them.
	/// </summary>
	internal class OutputBuffer
	{
		byte[] byteBuffer;
		int pos;
		uint bitBuf;
		int bitCount;

		public OutputBuffer(byte[] output) {
			byteBuffer = output;
		}

		public int BytesWritten {
			get { return pos; }
		}

		public int FreeBytes {
			get { return byteBuffer.Length - pos; }
		}

		/// <summary>
		/// The bytes the pending bits will take once flushed.
		/// </summary>
		public int BitsInBuffer {
			get { return (bitCount + 7) / 8; }
		}

		public void WriteBits(int n, uint bits) {
			bitBuf |= bits << bitCount;
			bitCount += n;
			while (bitCount >= 8) {
				byteBuffer[pos++] = (byte)bitBuf;
				bitBuf >>= 8;
				bitCount -= 8;
			}
		}

		public void FlushBits() {
			if (bitCount > 0) {
				WriteBits(8 - bitCount, 0);
			}
		}

		public void WriteUInt16(ushort value) {
			WriteBits(16, value);
		}

		public void WriteBytes(byte[] array, int offset, int count) {
			for (int i = 0; i < count; i++) {
				WriteBits(8, array[offset + i]);
			}
		}
	}
}
