using System.Reflection;

[assembly: AssemblyVersion("3.90.0.0")]
