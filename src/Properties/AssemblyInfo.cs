using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Mobster")]
[assembly: AssemblyDescription("Music discovery with Fennonor and iTunes")]
[assembly: AssemblyProduct("Mobster")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0")]
[assembly: InternalsVisibleTo("Mobster.Tests")]
