using System;
using System.Drawing;
using System.IO;
using BusinessObjects.CrystalReports.DotNetExternalCommand;

namespace DotNetExternalCommandAdapter.Tests
{
	/// <summary>
	/// Command DLLs written as a command DLL author would; the adapter finds them in this
	/// assembly. Abstract, so the adapter skips it.
	/// </summary>
	public abstract class CommandDllBase : ICommandDll
	{
		protected string lastError = "";

		public virtual int initialize(ushort version)
		{
			if (version < 0x300)
			{
				lastError = "version " + version + " is too old";
				return CRCError.CRCNotImplemented;
			}
			return CRCError.CRCNoError;
		}

		public void terminate()
		{
			lastError = "terminated";
		}

		public string getLastErrorString()
		{
			return lastError;
		}

		public abstract ICommand[] getAllCommands();

		public virtual int canDoCommand(int CmdID, object[] arguments)
		{
			return CRCError.CRCNotImplemented;
		}

		public virtual int doCommand(int CmdID, object[] arguments)
		{
			return CRCError.CRCNotImplemented;
		}

		public abstract string getDisplayName();
	}

	/// <summary>
	/// Two commands: "Open Report" (id 100) with only a small bitmap, and "Report Info" (id 200)
	/// with only a large one. Both take the path of an existing report as their single argument.
	/// </summary>
	public class SampleCommandDll : CommandDllBase
	{
		public const int OpenReport = 100;
		public const int ReportInfo = 200;

		public override ICommand[] getAllCommands()
		{
			return new ICommand[] {
				new SampleCommand("Open Report", OpenReport, CRMenuType.CRCFileMenu, "Opens a report file", 16, 0),
				new SampleCommand("Report Info", ReportInfo, CRMenuType.CRCAddInsMenu, "Shows what the report holds", 0, 32)
			};
		}

		public override int canDoCommand(int CmdID, object[] arguments)
		{
			if (CmdID != OpenReport && CmdID != ReportInfo)
			{
				return CRCError.CRCNotImplemented;
			}
			if (arguments == null || arguments.Length != 1 || !(arguments[0] is string))
			{
				return CRCError.CRCBadArguments;
			}
			return CRCError.CRCNoError;
		}

		public override int doCommand(int CmdID, object[] arguments)
		{
			int result = canDoCommand(CmdID, arguments);
			if (result != CRCError.CRCNoError)
			{
				return result;
			}
			string path = (string)arguments[0];
			if (!File.Exists(path))
			{
				lastError = "no report at " + path;
				return CRCError.CRCDLLError;
			}
			lastError = "command " + CmdID + " done on " + path;
			return CRCError.CRCNoError;
		}

		public override string getDisplayName()
		{
			return "Sample Commands";
		}
	}

	/// <summary>
	/// Has no commands, so getAllCommands returns null as the contract asks.
	/// </summary>
	public class EmptyCommandDll : CommandDllBase
	{
		public override ICommand[] getAllCommands()
		{
			return null;
		}

		public override string getDisplayName()
		{
			return "No Commands";
		}
	}

	/// <summary>
	/// Fails in its constructor, so the adapter skips it.
	/// </summary>
	public class ThrowingCommandDll : EmptyCommandDll
	{
		public ThrowingCommandDll()
		{
			throw new InvalidOperationException("cannot start");
		}
	}

	/// <summary>
	/// Has no parameterless constructor, so the adapter skips it.
	/// </summary>
	public class ConfiguredCommandDll : EmptyCommandDll
	{
		public ConfiguredCommandDll(string setting)
		{
		}
	}

	/// <summary>
	/// Not public, so the adapter skips it.
	/// </summary>
	class HiddenCommandDll : EmptyCommandDll
	{
	}

	public class SampleCommand : ICommand
	{
		private readonly string name;
		private readonly int id;
		private readonly int menuType;
		private readonly string description;
		private readonly int bitmapSize;
		private readonly int largeBitmapSize;

		/// <summary>
		/// A bitmap size of 0 means the command has no such bitmap.
		/// </summary>
		public SampleCommand(string name, int id, int menuType, string description, int bitmapSize, int largeBitmapSize)
		{
			this.name = name;
			this.id = id;
			this.menuType = menuType;
			this.description = description;
			this.bitmapSize = bitmapSize;
			this.largeBitmapSize = largeBitmapSize;
		}

		public string getDisplayName()
		{
			return name;
		}

		public int getCommandID()
		{
			return id;
		}

		public Bitmap getBitmap()
		{
			return bitmapSize == 0 ? null : new Bitmap(bitmapSize, bitmapSize);
		}

		public Bitmap getLargeBitmap()
		{
			return largeBitmapSize == 0 ? null : new Bitmap(largeBitmapSize, largeBitmapSize);
		}

		public string getDescription()
		{
			return description;
		}

		public int getMenuType()
		{
			return menuType;
		}
	}
}
