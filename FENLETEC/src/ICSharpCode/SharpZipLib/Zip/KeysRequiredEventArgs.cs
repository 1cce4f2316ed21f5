using System;

namespace ICSharpCode.SharpZipLib.Zip
{
	
	/// <summary>
	/// Arguments used with KeyRequiredEvent
	/// </summary>
	public class KeysRequiredEventArgs : EventArgs
	{
		#region Properties
		/// <summary>
		/// The name of the file for which keys are required.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
		}
		
		/// <summary>
		/// The current key (if any) for this file.
		/// </summary>
		public byte[] Key
		{
			get { return key; }
			set { key = value; }
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// Initialise a new instance.
		/// </summary>
		/// <param name="name">The name of the file in question.</param>
		public KeysRequiredEventArgs(string name)
		{
			fileName = name;
		}
		
		/// <summary>
		/// Initialise a new instance.
		/// </summary>
		/// <param name="name">The name of the file in question.</param>
		/// <param name="keyValue">The current key value.</param>
		public KeysRequiredEventArgs(string name, byte[] keyValue)
		{
			fileName = name;
			key = keyValue;
		}
		#endregion
		
		#region Instance Fields
		string fileName;
		byte[] key;		
		#endregion
	}
} // ICSharpCode.SharpZipLib.Zip
