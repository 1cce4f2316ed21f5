// Replacement for the parts of SharpZipLib 0.8x that the fragments in
// FENLETEC/src/ICSharpCode use and that are not in this repository: IChecksum, Crc32,
// IScanFilter, NameFilter and PkzipClassicCryptoBase. The SharpZipLib that NuGet serves names
// and shapes them otherwise. Compiled into FENLETEC.dll; only the members the fragments call.
using System;
using System.Text.RegularExpressions;

namespace ICSharpCode.SharpZipLib.Checksums
{
    public interface IChecksum
    {
        long Value { get; }
        void Reset();
        void Update(int bval);
        void Update(byte[] buffer);
        void Update(byte[] buf, int off, int len);
    }

    /// <summary>CRC-32 (polynomial 0xEDB88320), one byte at a time.</summary>
    public static class Crc32
    {
        static readonly uint[] table = new uint[256];

        static Crc32()
        {
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
        }

        public static uint ComputeCrc32(uint oldCrc, byte value)
        {
            return table[(oldCrc ^ value) & 0xff] ^ (oldCrc >> 8);
        }
    }
}

namespace ICSharpCode.SharpZipLib.Core
{
    public interface IScanFilter
    {
        bool IsMatch(string name);
    }

    /// <summary>
    /// Filter of regular expressions separated by ';'. A name matches when it matches one of them;
    /// an empty filter matches every name.
    /// </summary>
    public class NameFilter : IScanFilter
    {
        Regex[] wzorce;

        public NameFilter(string filter)
        {
            string[] czesci = (filter ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            wzorce = Array.ConvertAll(czesci, c => new Regex(c, RegexOptions.IgnoreCase));
        }

        public bool IsMatch(string name)
        {
            return wzorce.Length == 0 || Array.Exists(wzorce, r => r.IsMatch(name));
        }
    }
}

namespace ICSharpCode.SharpZipLib.Encryption
{
    /// <summary>The three keys of PKZIP traditional encryption and their update.</summary>
    internal class PkzipClassicCryptoBase
    {
        uint[] keys;

        protected void SetKeys(byte[] keyBlock)
        {
            if (keyBlock == null) throw new ArgumentNullException("keyBlock");
            if (keyBlock.Length != 12) throw new InvalidOperationException("Key length is not valid");
            keys = new uint[3];
            for (int i = 0; i < 3; i++) keys[i] = BitConverter.ToUInt32(keyBlock, i * 4);
        }

        protected byte TransformByte()
        {
            uint temp = (keys[2] & 0xFFFF) | 2;
            return (byte)((temp * (temp ^ 1)) >> 8);
        }

        protected void UpdateKeys(byte ch)
        {
            keys[0] = Checksums.Crc32.ComputeCrc32(keys[0], ch);
            keys[1] = (keys[1] + (byte)keys[0]) * 134775813 + 1;
            keys[2] = Checksums.Crc32.ComputeCrc32(keys[2], (byte)(keys[1] >> 24));
        }

        protected void Reset()
        {
            keys = null;
        }
    }
}
