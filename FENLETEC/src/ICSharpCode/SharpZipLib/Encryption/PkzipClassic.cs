using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Checksums;

namespace ICSharpCode.SharpZipLib.Encryption
{
	/// <summary>
	/// PkzipClassic embodies the classic or original encryption scheme used by PKZIP.
	/// </summary>
	public abstract class PkzipClassic : SymmetricAlgorithm
	{
		/// <summary>
		/// Generates new encryption keys based on given seed
		/// </summary>
		/// <param name="seed">The seed value to initialise keys with.</param>
		/// <returns>A new key value.</returns>
		public static byte[] GenerateKeys(byte[] seed)
		{
			if ( seed == null )
				throw new ArgumentNullException("seed");
			
			if ( seed.Length == 0 )
				throw new ArgumentException("seed");
			
			// These are the standard PKZIP classic starting keys. Changing them breaks
			// compatibility with archives from other PKZIP-compatible tools.
			uint[] newKeys = new uint[] {
				0x12345678, 0x23456789, 0x34567890
			};
			
			// Each seed byte updates the three keys in this order, and each step uses the key just
			// updated. uint arithmetic wraps modulo 2^32 unless the build checks for overflow.
			for (int i = 0; i < seed.Length; ++i) {
				newKeys[0] = Crc32.ComputeCrc32(newKeys[0], seed[i]);
				// Adds only the low byte of key 0.
				newKeys[1] = newKeys[1] + (byte)newKeys[0];
				newKeys[1] = newKeys[1] * 134775813 + 1;
				// Feeds the top byte of key 1 into key 2.
				newKeys[2] = Crc32.ComputeCrc32(newKeys[2], (byte)(newKeys[1] >> 24));
			}
			
			// Packs the three keys little-endian, four bytes each; a key of 0x12345678 gives bytes
			// 78 56 34 12.
			byte[] result = new byte[12];
			result[0] = (byte)(newKeys[0] & 0xff);
			result[1] = (byte)((newKeys[0] >> 8) & 0xff);
			result[2] = (byte)((newKeys[0] >> 16) & 0xff);
			result[3] = (byte)(newKeys[0] >> 24);
			result[4] = (byte)(newKeys[1] & 0xff);
			result[5] = (byte)((newKeys[1] >> 8) & 0xff);
			result[6] = (byte)((newKeys[1] >> 16) & 0xff);
			result[7] = (byte)(newKeys[1] >> 24 );
			result[8] = (byte)(newKeys[2] & 0xff);
			result[9] = (byte)((newKeys[2] >> 8) & 0xff);
			result[10] = (byte)((newKeys[2] >> 16) & 0xff);
			result[11] = (byte)(newKeys[2] >> 24);
			return result;
		}
	}
	
	/// <summary>
	/// PkzipClassic CryptoTransform for encryption
	/// </summary>
	class PkzipClassicEncryptCryptoTransform : PkzipClassicCryptoBase, ICryptoTransform
	{
		/// <summary>
		/// Initialise a new instance of <see cref="PkzipClassicEncryptCryptoTransform"/>
		/// </summary>
		/// <param name="keyBlock">The key block to use.</param>
		internal PkzipClassicEncryptCryptoTransform(byte[] keyBlock)
		{
			SetKeys(keyBlock);
		}

		/// <summary>
		/// Transforms the specified region of the input byte array and copies the resulting
		/// transform to the specified region of the output byte array.
		/// </summary>
		/// <param name="inputBuffer">The input for which to compute the transform.</param>
		/// <param name="inputOffset">The offset into the input byte array from which to begin using data.</param>
		/// <param name="inputCount">The number of bytes in the input byte array to use as data.</param>
		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			// Keys are not reset afterwards, so the key state carries into later calls.
			byte[] result = new byte[inputCount];
			TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
			return result;
		}

		/// <summary>
		/// Transforms the specified region of the specified byte array.
		/// </summary>
		/// <param name="inputBuffer">The input for which to compute the transform.</param>
		/// <param name="inputOffset">The offset into the byte array from which to begin using data.</param>
		/// <param name="inputCount">The number of bytes in the byte array to use as data.</param>
		/// <returns>The computed transform.</returns>
		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			// The plaintext byte is saved before writing, so the key update still sees it when
			// input and output are the same buffer.
			for (int i = inputOffset; i < inputOffset + inputCount; ++i)
			{
				byte oldbyte = inputBuffer[i];
				outputBuffer[outputOffset++] = (byte)(inputBuffer[i] ^ TransformByte());
				UpdateKeys(oldbyte);
			}
			
			return inputCount;
		}

		#region ICryptoTransform Members
		/// <summary>
		/// Gets the current value of the <see cref="CanReuseTransform"/> property for the current transform.
		/// </summary>
		/// <value>true if the current transform can be reused; otherwise, false.</value>
		/// <remarks><see cref="CanReuseTransform"/> always returns true in our case.</remarks>
		public bool CanReuseTransform {
			get { return true; }
		}

		/// <summary>
		/// Gets the input block size.
		/// </summary>
		/// <value>The input block size.</value>
		/// <remarks>Pkzip's input block size is always one byte.</remarks>
		public int InputBlockSize {
			get { return 1; }
		}

		/// <summary>
		/// Gets the output block size. 
		/// </summary>
		/// <value>The output block size.</value>
		/// <remarks>always one in our case</remarks>
		public int OutputBlockSize {
			get { return 1; }
		}

		/// <summary>
		/// Gets a value indicating whether multiple blocks can be transformed.
		/// </summary>
		/// <value>true if multiple blocks can be transformed; otherwise, false.</value>
		/// <remarks>Always true for Pkzip</remarks>
		public bool CanTransformMultipleBlocks {
			get { return true; }
		}

		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			Reset();
		}
		#endregion
	}
}
