using System.Reflection;

[assembly: AssemblyTitle("WebSite")]
[assembly: AssemblyProduct("CMS")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
