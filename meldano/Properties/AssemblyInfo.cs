using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("meldano")]
[assembly: AssemblyProduct("meldano")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0.0.0")]
