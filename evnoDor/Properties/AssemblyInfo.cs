using System.Reflection;

[assembly: AssemblyTitle("evnoDor")]
[assembly: AssemblyDescription("Web print client of the fax printer")]
[assembly: AssemblyProduct("Fax Web Print Client")]
[assembly: AssemblyCopyright("Copyright 2011")]
[assembly: AssemblyVersion("1.0.0.0")]
