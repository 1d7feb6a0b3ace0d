using System.Reflection;

// The program's name, maker and version, which VersionInfo reads for About and the update check.
[assembly: AssemblyTitle("WISER")]
[assembly: AssemblyProduct("WISER")]
[assembly: AssemblyCompany("Contoso Health Archive")]
[assembly: AssemblyVersion("1.0.0.0")]
