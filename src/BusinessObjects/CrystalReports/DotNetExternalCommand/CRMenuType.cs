namespace BusinessObjects.CrystalReports.DotNetExternalCommand
{
	/// <summary>
	/// Summary description for CRMenuType.
	/// </summary>
	public class CRMenuType 
	{
		/// <summary>
		/// These values are what ICommand.getMenuType returns to pick a menu; the numbers are not
		/// consecutive.
		/// </summary>
		public const int CRCFileMenu = 0;
		public const int CRCAddInsMenu = 8;
		public const int CRCFileNewMenu = 9;
	}
}
