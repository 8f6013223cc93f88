using System;
using System.Reflection;
namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///     The class <c>AssemblyUtil</c> is a utility class that has one 
	///		purpose - to load the WebPlanner assembly. It has been observed
	///		that under certain circumstances (in combination with renamed
	///		Windows directories), that the normal mechanism with look for
	///		the WebPlanner assembly in the GAC folder, looking for a
	///		folder specified in the web.config file. This code got around this.
	///		To get at this you must either execute a <c>LoadAssembly</c> call before
	///		any other WebPlanner token, or you must execute a <c>LoadFrom</c> call
	///		referencing the gac folder.
	///	</summary>
	internal class AssemblyUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="AssemblyUtil"/> class from being created.
		/// </summary>
		private AssemblyUtil()
		{
		}
		/// <summary>
		/// Appends ".dll" when the name lacks it, checking case-insensitively. The file is read
		/// fully into memory and loaded from bytes, so the loaded assembly has no file location.
		/// The file and reader are closed on every path.
		/// </summary>
		public static System.Reflection.Assembly LoadAssembly(string assemblyFileName)
		{
			// Reference is the path to the .DLL file
			string reference = assemblyFileName;

			if (!reference.ToLower().EndsWith(".dll"))
				reference += ".dll";

			// Open the file and create a new binary reader from the file
			System.IO.FileStream			fs = new System.IO.FileStream(reference, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			// Ensure the file gets closed properly
			try
			{
				// GetAssemblyName throws BadImageFormatException for a file that is not an
				// assembly, before any bytes are read. Convert.ToInt32 throws OverflowException
				// for files over 2 GB.
				System.IO.BinaryReader		br = new System.IO.BinaryReader(fs);
				// Ensure the reader gets closed properly
				try
				{
					// This step can be a performance hit. This step ensures that the
					// specified DLL contains a proper assembly
					AssemblyName an = AssemblyName.GetAssemblyName(reference);

					// Load the assembly by passing the DLL file as a serialized
					// byte stream
					return Assembly.Load(br.ReadBytes(Convert.ToInt32(fs.Length)));
				}
				finally
				{
					br.Close();
				}
			}
			finally
			{
				fs.Close();
			}

		}



	}
}
