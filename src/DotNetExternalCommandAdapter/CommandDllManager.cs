/*
 * Exposed to COM, it splits a semicolon-separated directory list and collects files matching the
 * pattern in each directory. It loads each file as an assembly and creates every exported public,
 * non-abstract class that implements ICommandDll through its parameterless constructor. Each
 * instance is wrapped in ICommandDllInternalImpl and returned as ICommandDllInternal. A directory
 * that cannot be listed is skipped, but any other failure is rethrown as
 * DotNetExternalCommandException.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using BusinessObjects.CrystalReports.DotNetExternalCommand;

namespace DotNetExternalCommandAdapter
{
	/// <summary>
	/// Summary description for CommandDllManager.
	/// </summary>
    [ProgId("DotNetExternalCommandAdapter.Manager")]
    [Guid("E24F1EEE-DE19-4206-87C6-D1EC766DAA7F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CommandDllManager : ICommandDllManager
	{
		/// <summary>
		/// Kept for the manager's lifetime, so a second loadAllAssemblies call returns the earlier
		/// wrappers again along with any new ones.
		/// </summary>
		ArrayList commandDlls = new ArrayList();

		private object CreateObject(Assembly asm, string className, 
            string requiredInterfaceName)
		{
			try {
				Type type = asm.GetType(className);
				if(type==null || !type.IsClass || !type.IsPublic || 
					type.IsAbstract || 
					(type.GetInterface(requiredInterfaceName)==null))
				{
					// Returns null rather than throwing, including when the constructor throws, so
					// the caller's "as" cast quietly skips that type.
					return null;
				}
				return Activator.CreateInstance(type,null);
			}
			catch(Exception ){return null;}
		}
		public ICommandDllInternal[] loadAllAssemblies( string pattern, string searchdirs)
		{	
			try
			{
				string[] dirs = searchdirs.Split(";".ToCharArray());
		
				foreach (string dir in dirs)
				{
					string[] files;

					try
					{
						files = Directory.GetFiles(dir, pattern);
					}
					catch (Exception)
					{
						// A missing or inaccessible directory is skipped so the remaining
						// directories are still scanned.
						continue;
					}
			
					foreach (string file in files)
					{
						// A matching file that is not a loadable assembly throws here, which ends
						// the whole scan through the outer catch.
						Assembly asm = Assembly.LoadFile(file);

						foreach (Type t in asm.GetExportedTypes())
						{
							BusinessObjects.CrystalReports.DotNetExternalCommand.ICommandDll commandDll = 
                                CreateObject(asm, t.FullName, 
								"BusinessObjects.CrystalReports.DotNetExternalCommand.ICommandDll") as 
								BusinessObjects.CrystalReports.DotNetExternalCommand.ICommandDll ;
							if (commandDll != null)
							{
								ICommandDllInternalImpl commandDllInternal = 
									new ICommandDllInternalImpl(commandDll);
								commandDlls.Add(commandDllInternal);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				throw new BusinessObjects.CrystalReports.DotNetExternalCommand.
                    DotNetExternalCommandException(e.Message, e);
			}
			return (ICommandDllInternal[])commandDlls.ToArray(typeof(ICommandDllInternal));
		}

	}
}
