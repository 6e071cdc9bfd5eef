/*
 * Drives the adapter from the command line the way the report designer would. It loads every
 * command DLL matching the mask in the listed folders, initializes each one and prints its
 * commands. When a command id is given, it asks each DLL whether it can run that id and runs it
 * where the answer is no error, then terminates every DLL. Exit code 2 means too few arguments, 1
 * a failed load and 0 otherwise.
 */
using System;
using System.Linq;
using BusinessObjects.CrystalReports.DotNetExternalCommand;
using DotNetExternalCommandAdapter;

namespace Host
{
	/// <summary>
	/// Stands in for the report designer, which creates DotNetExternalCommandAdapter.Manager
	/// through COM: it loads the command DLLs, lists their commands and runs one.
	/// Usage: Host.exe file-mask folder;folder... [command-id [argument...]]
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: Host.exe <file mask> <semicolon-separated folders> [<command id> [<argument>...]]");
				return 2;
			}
			ICommandDllInternal[] dlls;
			try
			{
				ICommandDllManager manager = new CommandDllManager();
				dlls = manager.loadAllAssemblies(args[0], args[1]);
			}
			catch (DotNetExternalCommandException e)
			{
				Console.Error.WriteLine("loading failed: " + e.Message);
				return 1;
			}

			foreach (ICommandDllInternal dll in dlls)
			{
				int initialized = dll.initialize(CRCVersion.CRCCurVersion);
				Console.WriteLine("{0} (version 0x{1:X}): initialize returned {2}", dll.getDisplayName(), dll.getVersion(), initialized);
				// A DLL without commands returns null here, so an empty array keeps the loop from
				// failing.
				foreach (ICommandInternal command in dll.getAllCommands() ?? new ICommandInternal[0])
				{
					Console.WriteLine("  {0} id {1}, menu {2}: {3}; bitmap {4}, large bitmap {5}",
						command.getName(), command.getCommandType(), command.getMenuType(), command.getDescription(),
						command.getBitmapHandle() != IntPtr.Zero ? "yes" : "no",
						command.getLargeBitmapHandle() != IntPtr.Zero ? "yes" : "no");
				}
			}

			if (args.Length > 2)
			{
				int id = int.Parse(args[2]);
				// Everything after the command id is passed on as a string inside an object array.
				object[] arguments = args.Skip(3).ToArray<object>();
				foreach (ICommandDllInternal dll in dlls)
				{
					// Each DLL is asked in turn, so more than one DLL may run the same id.
					int result = dll.canDoCommand(id, arguments);
					Report(dll, "canDoCommand", id, result);
					if (result == CRCError.CRCNoError)
					{
						Report(dll, "doCommand", id, dll.doCommand(id, arguments));
					}
				}
			}

			foreach (ICommandDllInternal dll in dlls)
			{
				dll.terminate();
			}
			return 0;
		}

		/// <summary>
		/// Only a CRCDLLError result gets the DLL's last error string appended; any other code is
		/// printed alone.
		/// </summary>
		static void Report(ICommandDllInternal dll, string call, int id, int result)
		{
			Console.WriteLine("{0}: {1}({2}) returned {3}{4}", dll.getDisplayName(), call, id, result,
				result == CRCError.CRCDLLError ? ": " + dll.getLastErrorString() : "");
		}
	}
}
