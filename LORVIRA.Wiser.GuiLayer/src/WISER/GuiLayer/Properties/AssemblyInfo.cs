using System.Reflection;

// The program's name, maker and version, which VersionInfo reads for About and the update check;
// Directory.Build.props compiles this file into every part of the program.
[assembly: AssemblyTitle("WISER")]
[assembly: AssemblyProduct("WISER")]
[assembly: AssemblyCompany("Contoso Health Archive")]
[assembly: AssemblyVersion("1.0.0.0")]
