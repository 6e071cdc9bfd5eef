using System.Drawing;
using System.Runtime.InteropServices;

namespace BusinessObjects.CrystalReports.DotNetExternalCommand
{
	/// <summary>
	/// Summary description for ICommand.
	/// </summary>
    [ComVisible(false)]
	public interface ICommand
	{
		// get display name for command. This display name will appear in both 
		// File->New and Add-Ins menu
		string getDisplayName();

		// get a unique iteger id for the command, in the range [0-65535]
		// this Id is used to call canDoCommand and doCommand methods.
		int getCommandID();

		// get a 16 by 16 pixel bitmap to be used for the command. 
		Bitmap getBitmap();
        
        // get a 32 by 32 pixel large bitmap to be used for the command.
        Bitmap getLargeBitmap();

		// get the single line description to be displayed on the status bar
		// when the user selects the command.
		string getDescription();

		// returns the menu type this command will be added to. 
		// The returned value can be one of the following:
		// CRCFileMenu, CRCAddInsMenu, or CRCFileNewMenu
		int getMenuType();
	}
}
