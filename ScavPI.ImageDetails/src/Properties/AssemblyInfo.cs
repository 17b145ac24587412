using System.Reflection;
using SelveVia.Info;

[assembly: AssemblyTitle(CurrentAssemblyInfo.Title)]
[assembly: AssemblyDescription(CurrentAssemblyInfo.Description)]
[assembly: AssemblyCompany(AssemblySettings.CompanyName)]
[assembly: AssemblyProduct(AssemblySettings.ProductName)]
[assembly: AssemblyCopyright(AssemblySettings.Copyright)]
[assembly: AssemblyTrademark(AssemblySettings.Trademark)]
[assembly: AssemblyVersion(CurrentAssemblyInfo.Version)]
[assembly: AssemblyFileVersion(CurrentAssemblyInfo.Version)]
[assembly: PIGuid(CurrentAssemblyInfo.Guid)]
[assembly: PITitle(CurrentAssemblyInfo.Title)]
[assembly: PIVersion(CurrentAssemblyInfo.Version)]
