/*
 * Adapts a plugin's ICommandDll to the COM-visible ICommandDllInternal by forwarding each call to
 * the wrapped object. There are two exceptions: getVersion reports the adapter's own version
 * constant, and getAllCommands wraps each returned ICommand in ICommandInternalImpl.
 */
using System.Resources;
using BusinessObjects.CrystalReports.DotNetExternalCommand;

namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// Summary description for ICommandDllInternalImpl.
	/// </summary>
	public class ICommandDllInternalImpl : ICommandDllInternal
	{
		public ICommandDllInternalImpl(BusinessObjects.CrystalReports.DotNetExternalCommand.ICommandDll pCommandDll_)
		{
			pCommandDll = pCommandDll_;
		}
	
		public int initialize(ushort version)
		{
            return pCommandDll.initialize(version); 
        }
	
		public void terminate()
		{
			pCommandDll.terminate(); 
		}
	
		public ushort getVersion()
		{
			// The version comes from CRCVersion rather than the wrapped DLL, so every loaded DLL
			// reports the same value.
			return CRCVersion.CRCCurVersion; 
		}
	
		public string getLastErrorString()
		{
			return pCommandDll.getLastErrorString(); 
		}
	
		public ICommandInternal[] getAllCommands()
		{
			BusinessObjects.CrystalReports.DotNetExternalCommand.ICommand[] pCommands = pCommandDll.getAllCommands(); 
			
			// A null list stays null, while an empty array yields an empty wrapped array.
			if (pCommands != null )
			{
				ICommandInternalImpl[] pCommandsInternal = new ICommandInternalImpl[pCommands.Length]; 
				for (int i = 0; i < pCommands.Length; ++ i )
				{
					pCommandsInternal[i] = new ICommandInternalImpl(pCommands[i]); 
				}
				return pCommandsInternal; 
			}
			return null; 
		}
	
		public int canDoCommand(int CmdID, object[] arguments)
		{
			return pCommandDll.canDoCommand(CmdID, arguments);
		}
	
		public int doCommand(int CmdID, object[] arguments)
		{
			return pCommandDll.doCommand(CmdID, arguments);
		}
	
		public string getDisplayName()
		{
			return pCommandDll.getDisplayName();
		}

		private ICommandDll pCommandDll; 
	}
}
