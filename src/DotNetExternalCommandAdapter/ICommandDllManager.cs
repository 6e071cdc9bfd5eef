/*
 * Dual COM interface through which a host asks the manager to load command DLLs matching a file
 * pattern.
 */
using System.Runtime.InteropServices;

namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// Summary description for ICommandDllManager.
	/// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("2C24127B-E344-4e6a-BB14-44D974901815")]
	public interface ICommandDllManager
	{
		ICommandDllInternal[] loadAllAssemblies( string pattern, string searchdirs); 
	}
}
