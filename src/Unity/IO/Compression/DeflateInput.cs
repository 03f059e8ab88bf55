namespace Unity.IO.Compression {
	/// <summary>
	/// The bytes still to be encoded: a window of Count bytes of Buffer from StartIndex.
	/// </summary>
	internal class DeflateInput
	{
		public byte[] Buffer;
		public int StartIndex;
		public int Count;

		public void ConsumeBytes(int n) {
			StartIndex += n;
			Count -= n;
		}
	}
}
