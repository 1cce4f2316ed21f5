/*
 * Computes an Adler-32 checksum as two running sums modulo 65521, packed into one value: the byte
 * sum s1 in the low 16 bits and the sum of sums s2 in the high 16. Reset restores the starting
 * value 1, and each Update folds more bytes in.
 */
using System;
namespace ICSharpCode.SharpZipLib.Checksums
{
	public sealed class Adler32 : IChecksum
	{
		private static readonly uint BASE = 65521u;
		private uint checksum;
		public long Value
		{
			get
			{
				return checksum;
			}
		}
		public Adler32()
		{
			Reset();
		}
		public void Reset()
		{
			checksum = 1u;
		}
		public void Update(int bval)
		{
			uint s1 = checksum & 65535u;
			uint s2 = checksum >> 16;
			s1 = (s1 + (uint)(bval & 255)) % BASE;
			s2 = (s1 + s2) % BASE;
			checksum = (s2 << 16) + s1;
		}
		public void Update(byte[] buffer)
		{
			Update(buffer, 0, buffer.Length);
		}
		public void Update(byte[] buf, int off, int len)
		{
			if (buf == null)
			{
				throw new ArgumentNullException("buf");
			}
			if (off < 0 || len < 0 || off + len > buf.Length)
			{
				throw new ArgumentOutOfRangeException();
			}
			uint s1 = checksum & 65535u;
			uint s2 = checksum >> 16;
			while (len > 0)
			{
				// Summing at most 3800 bytes before each modulo keeps s1 and s2 within uint range.
				int n = 3800;
				if (n > len)
				{
					n = len;
				}
				len -= n;
				while (--n >= 0)
				{
					s1 += (uint)(buf[off++] & 255);
					s2 += s1;
				}
				s1 %= BASE;
				s2 %= BASE;
			}
			checksum = (s2 << 16 | s1);
		}
	}
}
