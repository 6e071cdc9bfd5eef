/*
 * Exercises CommandDllManager against the command DLLs compiled into this test assembly, loading
 * them by mask as the host does. The tests cover discovery, failed loads, the lifecycle calls,
 * command listing, bitmap handles and command dispatch. Each test loads afresh through LoadAll, so
 * no state carries over between tests.
 */
using System;
using System.IO;
using System.Linq;
using BusinessObjects.CrystalReports.DotNetExternalCommand;
using Xunit;

namespace DotNetExternalCommandAdapter.Tests
{
	/// <summary>
	/// Every command DLL comes from CommandDllManager.loadAllAssemblies, as the host gets it.
	/// </summary>
	public class CommandDllManagerTests
	{
		private const string Mask = "DotNetExternalCommandAdapter.Tests.dll";
		/// <summary>
		/// The folder holding this test assembly, which is where Mask finds it.
		/// </summary>
		private static readonly string BuildFolder = Path.GetDirectoryName(typeof(SampleCommandDll).Assembly.Location);
		private static readonly string MissingFolder = Path.Combine(BuildFolder, "no-such-folder");

		private static ICommandDllInternal[] LoadAll()
		{
			ICommandDllManager manager = new CommandDllManager();
			// A missing folder comes first and an empty entry last, so every load also shows that
			// both are passed over without failing.
			return manager.loadAllAssemblies(Mask, MissingFolder + ";" + BuildFolder + ";");
		}

		private static ICommandDllInternal Load(string displayName)
		{
			// Single throws unless exactly one loaded DLL has this display name.
			return LoadAll().Single(dll => dll.getDisplayName() == displayName);
		}

		[Fact]
		public void LoadsEachUsableCommandDllAndSkipsMissingFoldersAndUnusableTypes()
		{
			string[] names = LoadAll().Select(dll => dll.getDisplayName()).OrderBy(name => name).ToArray();

			// Only the public, concrete types whose parameterless constructor succeeds appear; the
			// abstract, throwing, constructor-taking and non-public types are absent.
			Assert.Equal(new[] { "No Commands", "Sample Commands" }, names);
		}

		[Fact]
		public void AFileThatIsNotAnAssemblyFailsTheLoad()
		{
			// A fresh temporary folder holds only the bad file, so the *.dll mask picks that file
			// alone.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			try
			{
				File.WriteAllText(Path.Combine(folder, "NotAnAssembly.dll"), "not an assembly");
				ICommandDllManager manager = new CommandDllManager();

				DotNetExternalCommandException e = Assert.Throws<DotNetExternalCommandException>(
					() => manager.loadAllAssemblies("*.dll", folder));

				// The load wraps the BadImageFormatException and reuses its message as its own.
				Assert.IsType<BadImageFormatException>(e.InnerException);
				Assert.Equal(e.InnerException.Message, e.Message);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void LifecycleCallsReachTheCommandDll()
		{
			ICommandDllInternal dll = Load("Sample Commands");

			// 0x200 is 512, below the 0x300 the sample needs, so initialize refuses and puts the
			// decimal value in its message.
			Assert.Equal(CRCError.CRCNotImplemented, dll.initialize(0x200));
			Assert.Equal("version 512 is too old", dll.getLastErrorString());
			Assert.Equal(CRCError.CRCNoError, dll.initialize(CRCVersion.CRCCurVersion));
			Assert.Equal(0x300, dll.getVersion());
			dll.terminate();
			Assert.Equal("terminated", dll.getLastErrorString());
		}

		[Fact]
		public void ListsEachCommandAndNullWhereTheDllHasNone()
		{
			ICommandInternal[] commands = Load("Sample Commands").getAllCommands();

			Assert.Equal(new[] { "Open Report", "Report Info" }, commands.Select(c => c.getName()));
			Assert.Equal(new[] { SampleCommandDll.OpenReport, SampleCommandDll.ReportInfo }, commands.Select(c => c.getCommandType()));
			Assert.Equal(new[] { CRMenuType.CRCFileMenu, CRMenuType.CRCAddInsMenu }, commands.Select(c => c.getMenuType()));
			Assert.Equal(new[] { "Opens a report file", "Shows what the report holds" }, commands.Select(c => c.getDescription()));
			// The adapter passes a DLL's null through instead of returning an empty array.
			Assert.Null(Load("No Commands").getAllCommands());
		}

		[Fact]
		public void BitmapHandlesAreZeroOnlyWhereTheCommandHasNoBitmap()
		{
			ICommandInternal[] commands = Load("Sample Commands").getAllCommands();

			// Open Report has only a 16-pixel small bitmap and Report Info only a 32-pixel large
			// one; a missing bitmap gives IntPtr.Zero.
			Assert.NotEqual(IntPtr.Zero, commands[0].getBitmapHandle());
			Assert.Equal(IntPtr.Zero, commands[0].getLargeBitmapHandle());
			Assert.Equal(IntPtr.Zero, commands[1].getBitmapHandle());
			Assert.NotEqual(IntPtr.Zero, commands[1].getLargeBitmapHandle());
		}

		[Fact]
		public void CommandsGetTheirIdAndArgumentsAndReturnTheDllsCode()
		{
			ICommandDllInternal dll = Load("Sample Commands");
			// Any existing file will do as the report, because the sample only checks that the
			// file exists.
			string report = typeof(SampleCommandDll).Assembly.Location;
			string missingReport = Path.Combine(MissingFolder, "missing.rpt");

			Assert.Equal(CRCError.CRCNoError, dll.canDoCommand(SampleCommandDll.ReportInfo, new object[] { report }));
			// 999 is neither sample id, so the arguments are never checked.
			Assert.Equal(CRCError.CRCNotImplemented, dll.canDoCommand(999, new object[] { report }));
			Assert.Equal(CRCError.CRCBadArguments, dll.doCommand(SampleCommandDll.OpenReport, new object[0]));
			Assert.Equal(CRCError.CRCNoError, dll.doCommand(SampleCommandDll.ReportInfo, new object[] { report }));
			Assert.Equal("command 200 done on " + report, dll.getLastErrorString());
			// A missing file is the DLL's own error, which getLastErrorString then explains.
			Assert.Equal(CRCError.CRCDLLError, dll.doCommand(SampleCommandDll.OpenReport, new object[] { missingReport }));
			Assert.Equal("no report at " + missingReport, dll.getLastErrorString());
		}
	}
}
