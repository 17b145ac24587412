using System;
using System.Runtime.InteropServices;

// In order for asmInfo file to parse properly, there must be an empty line between here
// and the beginning of this comment
namespace SelveVia.Info
{
    internal class CurrentAssemblyInfo : AssemblySettings
    {
        public const string Title = "MMF Scav ImageDetails PI";
        public const string Description = "MMF Scav IPTC and EXIF metadata plug-in";
		public const string Guid = "{68C64F81-56FF-4d62-A991-A0A8080DD3E1}";
		public const string Version = "00.50.11";
    }
}
