using System;

namespace BusinessObjects.CrystalReports.DotNetExternalCommand
{
	/// <summary>
	/// Exception raised when loading external command assemblies fails.
	/// </summary>
	public class DotNetExternalCommandException : ApplicationException
	{
		/// <summary>
		/// Thrown by loadAllAssemblies, which wraps any failure outside the per-folder file
		/// listing.
		/// </summary>
		public DotNetExternalCommandException(string errorString)
			: base(errorString)
		{
		}

		public DotNetExternalCommandException(string errorString, Exception innerException)
			: base(errorString, innerException)
		{
		}
	}
}
