using System;
using System.Drawing;
using System.Drawing.Imaging;
using BusinessObjects.CrystalReports.DotNetExternalCommand;

namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// Summary description for ICommandInternalImpl.
	/// </summary>
	public class ICommandInternalImpl : ICommandInternal
	{
		public ICommandInternalImpl(BusinessObjects.CrystalReports.DotNetExternalCommand.ICommand pCommand_)
		{
			pCommand = pCommand_; 
		}
	
		//
		// VB compatible interfaces
		//
		// get display name for command. This display name will appear in both 
		// File->New and Add-Ins menu
		public string getName()
		{
			return pCommand.getDisplayName(); 
		}
	
		// get a unique iteger id for the command, in the range [0-65535]
		// this Id is used to call canDoCOmmand and doCommand methods.
		public int getCommandType()
		{
			return pCommand.getCommandID(); 
		}
	
		// returns the menu type this command will be added to. 
		// The returned value can be one of the following:
		// CRCFileMenu, CRCAddInsMenu, or CRCFileNewMenu
		public int getMenuType()
		{
			return pCommand.getMenuType();
		}
	
		// array of 8-bit values. VB wants 32-bit value.
		public IntPtr getBitmapHandle()
		{
			// GetHbitmap creates a new GDI handle on every call. Nothing here frees it, so freeing
			// it is left to the caller.
			Bitmap bmp = pCommand.getBitmap(); 
			if (bmp != null )
			{
				return bmp.GetHbitmap(); 
			}
			// A zero handle means the command supplied no bitmap.
			return IntPtr.Zero; 
		}

        // array of 8-bit values. VB wants 32-bit value.
        public IntPtr getLargeBitmapHandle()
        {
            Bitmap bmp = pCommand.getLargeBitmap();
            if (bmp != null)
            {
                return bmp.GetHbitmap();
            }
            return IntPtr.Zero;
        }
	
		public string getDescription()
		{	
			return pCommand.getDescription(); 
		}
		
		
		private ICommand pCommand; 
	}
}
