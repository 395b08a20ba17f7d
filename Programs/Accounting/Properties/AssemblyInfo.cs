using System.Reflection;

[assembly: AssemblyTitle("LANDAVEL Accounting")]
[assembly: AssemblyProduct("LANDAVEL Accounting")]
[assembly: AssemblyCompany("LANDAVEL Software")]
[assembly: AssemblyVersion("7.5.0.0")]
[assembly: AssemblyFileVersion("7.5.0.0")]
