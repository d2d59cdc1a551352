/*
 * Computes an Adler-32 checksum over a byte range and returns s2 in the high 16 bits and s1 in the
 * low. Passing an earlier result back in continues the checksum over more data.
 */
using ComponentAce.Compression.Libs.zlib;
namespace ComponentAce.Compression.Libs.zlib
{
	sealed class Adler32
	{

		private const int BASE = 65521;
		private const int NMAX = 5552;

		internal long adler32(long adler, byte[] buf, int index, int len)
		{
			// A null buffer returns 1, which is s1 = 1 and s2 = 0.
			if (buf == null)
				return 1L;

			long s1 = adler & 0xffff;
			long s2 = (adler >> 16) & 0xffff;

			while (len > 0)
			{
				// For example, a len of 6000 is summed as a chunk of 5552 and then a chunk of 448,
				// and both sums are reduced modulo BASE after each chunk.
				int k = len < NMAX?len:NMAX;
				len -= k;
				while (k >= 16)
				{
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					s1 += buf[index++] & 0xff; s2 += s1;
					k -= 16;
				}
				if (k != 0)
				{
					do
					{
						s1 += buf[index++] & 0xff; s2 += s1;
					}
					while (--k != 0);
				}
				s1 %= BASE;
				s2 %= BASE;
			}
			return (s2 << 16) | s1;
		}
	}
}
