using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Pixel Editor")]
[assembly: AssemblyProduct("Pixel Editor")]
[assembly: AssemblyCompany("ZenriVel")]
[assembly: AssemblyCopyright("Copyright © ZenriVel 2026")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
