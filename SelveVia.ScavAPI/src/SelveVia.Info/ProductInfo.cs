/*
 * Holds the assembly's title, description and version as constants, deriving from
 * AssemblySettings.
 */
using System;

namespace SelveVia.Info
{
	internal class CurrentAssemblyInfo:AssemblySettings
	{
		public const string Title = "MMF Main plug-in interface API";
		public const string Description = "MMF Main plug-in interface API";
		public const string Version = "00.60.02";
	}
}
