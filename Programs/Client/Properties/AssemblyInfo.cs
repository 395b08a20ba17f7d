using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("LANDAVEL Client")]
[assembly: AssemblyProduct("LANDAVEL Client")]
[assembly: AssemblyCompany("LANDAVEL Software")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("LANDAVEL.Tests")]
