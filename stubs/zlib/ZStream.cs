// Stand-in for ComponentAce zlib's ZStream (as GameNet calls it): one-shot zlib (RFC 1950) through System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
	public sealed class ZStream
	{
		const int Z_OK = 0, Z_STREAM_END = 1, Z_DATA_ERROR = -3, Z_BUF_ERROR = -5;

		public byte[] next_in;
		public int next_in_index;
		public int avail_in;
		public long total_in;
		public byte[] next_out;
		public int next_out_index;
		public int avail_out;
		public long total_out;

		int level;

		public int inflateInit() { return Z_OK; }
		public int inflateEnd() { return Z_OK; }
		public int deflateEnd() { return Z_OK; }

		public int deflateInit(int level)
		{
			this.level = level;
			return Z_OK;
		}

		/// <summary>
		/// Compresses all of avail_in in one call and ignores flush, returning Z_STREAM_END or
		/// Z_BUF_ERROR; ComponentAce's deflate works step by step and honours the flush mode.
		/// </summary>
		public int deflate(int flush)
		{
			CompressionLevel cl = level == 0 ? CompressionLevel.NoCompression
				: level > 0 && level < 4 ? CompressionLevel.Fastest
				: level == 9 ? CompressionLevel.SmallestSize : CompressionLevel.Optimal;
			MemoryStream ms = new MemoryStream();
			using (ZLibStream z = new ZLibStream(ms, cl, true))
				z.Write(next_in, next_in_index, avail_in);
			if (ms.Length > avail_out) return Z_BUF_ERROR;
			return Finish(ms.ToArray(), (int)ms.Length);
		}

		public int inflate(int flush)
		{
			byte[] buf = new byte[avail_out + 1];
			int n = 0;
			try
			{
				using (ZLibStream z = new ZLibStream(new MemoryStream(next_in, next_in_index, avail_in), CompressionMode.Decompress))
				{
					int r;
					while (n < buf.Length && (r = z.Read(buf, n, buf.Length - n)) > 0) n += r;
				}
			}
			catch (InvalidDataException)
			{
				return Z_DATA_ERROR;
			}
			if (n > avail_out) return Z_BUF_ERROR;
			// A stream cut short reads as a shorter one; its last four bytes then are not the adler32 of the output.
			int e = next_in_index + avail_in;
			long check = avail_in < 4 ? -1 : ((long)next_in[e - 4] << 24) | ((long)next_in[e - 3] << 16) | ((long)next_in[e - 2] << 8) | next_in[e - 1];
			if (check != new Adler32().adler32(1L, buf, 0, n)) return Z_BUF_ERROR;
			return Finish(buf, n);
		}

		int Finish(byte[] output, int n)
		{
			System.Array.Copy(output, 0, next_out, next_out_index, n);
			next_out_index += n;
			avail_out -= n;
			total_out += n;
			next_in_index += avail_in;
			total_in += avail_in;
			avail_in = 0;
			return Z_STREAM_END;
		}
	}
}
