using System;
using System.Runtime.InteropServices;

namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// getCommandType returns the command ID from ICommand.getCommandID, not a type.
	/// </summary>
	[GuidAttribute("E8159FD2-8A32-44fa-9BD4-DCCA9117D074")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]	
    public interface ICommandInternal
	{
		// get display name for command. This display name will appear in both 
		// File->New and Add-Ins menu
		string getName();

		// get a unique iteger id for the command, in the range [0-65535]
		// this Id is used to call canDoCommand and doCommand methods.
		int getCommandType();

		// returns the menu type this command will be added to. 
		// The returned value can be one of the following:
		// CRCFileMenu, CRCAddInsMenu, or CRCFileNewMenu
		int getMenuType();

		// array of 8-bit values. VB wants 32-bit value.
		IntPtr getBitmapHandle();

        /// <summary>
        /// Same handle rules as getBitmapHandle, for the 32 by 32 bitmap.
        /// </summary>
        IntPtr getLargeBitmapHandle();
        
		string getDescription();
	}
}
