namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// Summary description for CRCVersion.
	/// </summary>
	public class CRCVersion
	{
		/// <summary>
		/// getVersion always reports this value, whatever version was passed to initialize.
		/// </summary>
		public const ushort CRCCurVersion = 0x300; 
	}
}
