using System.Runtime.InteropServices;

namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// This GUID identifies the interface to COM clients, so changing it or reordering members
	/// breaks existing callers.
	/// </summary>
	[GuidAttribute("867D230F-ABD3-44d5-B808-135359E72909")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]	
    public interface ICommandDllInternal
	{
		// Crystal PartnerSDK in JavaLexicon version uses ver.
		// from this moment we will be using CRVersion. This need to 
		// increment by each new major release of CR. To make
		// developers aware of the change this var has to be declared in *.h
		// *.java files. So from v.0.9 we can assume that CRVersion=3.
		// initialize this command dll and sets its environment. used by Crystal Reports.
		int initialize(ushort version);

		// releases CommandDll resources. This method is called by Crystal Reports
		// before the command DLL is unloaded.
		void terminate();

		// returns this DLL's version information. Crystal Reports will use to 
		// to valiate that the DLL works correctly with the verion. 
		ushort getVersion();

		// returns last error message. Usually used when an internal error is occured.
		// this message should contains detail information of what happened. For example:
		// 'the application is busy, connection is not opened.' Will be used this method when
		// one of method returns CRCDLLError error and user selects Show Complete Info in an
		// error message box.
		string getLastErrorString();

		// returns an array of command available in this DLL. These commands will be added to 
		// either File, Add-Ins, or File->New menus. Crystal Reports uses command IDs id for later
		// call to canDoCommand and doCommand methods. Command IDs are passed to Crystal Report
		// as an element of ICommand interface. 
		// You should never return empty array. Always
		// return null if there is no command available. Rersponsiblity of deleteing the array
		// is up to the caller.
		ICommandInternal[] getAllCommands();

		// check if a command is ready to be executed. after each call to this method the Cr 
		// will assume that command is no longer available. So Cr will not enable correspondent
		// menu item until it get another approriate message from Cr, like: window activated
		// documnets opene. etc.
		// CmdID is in the rage [0-65535]
		// arguments is specifieded by each command. For example: pass and object which points
		// to document stored in frmdoc.exe. Other example: pass an object containing report name
		// and full path to the report file.
		// the method returns one of the following integers:
		// CRCNoError       - no error happened. Command available.
		// CRCNotImplemented- command is not implement
		// CRCBadArguments  - bad arguments were passed
		// CRCNotAvailable  - invalid or no arguments were passed. Example:  in a RecordSelection
		//                    command: no report was specified. method can check itself we have
		//                    an open document or not.
		// CRCDLLError      - internal error happened.
		int canDoCommand(int CmdID, object[] arguments);
		
		// executes the command. Some additional information about possible return code is
		// available in canDoCommand description. see above.
		int doCommand(int CmdID, object[] arguments);
	
		// returns default prefix to be displayed in File->New (or any other menu that above 
		// commands from this DLL to be added ). Applications may customize it but all commands
		// from the same command DLL (same prefix) will have the same prefix when it is added to
		// File->New menu:
		//  -------------------
		//  |  Report (blank) |
		//  |  Report Wizard  |
		//  |  Template       |
		//  |  XRC            |
		//  |  Page Elements  |
		//  | <COMMAND PREFIX>|------
		//  |-----------------|	  |
		//                 ------| Command_1 |
		//                       | ...       |
		//                       | Command_N |
		//                       -------------
		string getDisplayName();
	}
}
