/*
 * Root exception of the SharpZipLib namespace, deriving from ApplicationException with the three
 * usual constructors.
 */
using System;
namespace ICSharpCode.SharpZipLib
{
	public class SharpZipBaseException : ApplicationException
	{
		public SharpZipBaseException()
		{
		}
		public SharpZipBaseException(string msg) : base(msg)
		{
		}
		public SharpZipBaseException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
