/*
 * Integer status codes returned by command DLLs from canDoCommand and doCommand, where zero means
 * success and minus one an internal error.
 */
namespace BusinessObjects.CrystalReports.DotNetExternalCommand
{
	/// <summary>
	/// Summary description for CRCError.
	/// </summary>
	public class CRCError
	{
		public const int CRCDLLError = -1;
		public const int CRCNoError = 0;
		public const int CRCNotImplemented = 1;
		public const int CRCBadArguments = 2;
		public const int CRCNotAvailable = 3;
		public const int CRCUserCancel = 4;
		public const int CRCNotNeededReloadDocument = 5;
	}
}
