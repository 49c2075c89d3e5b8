using System.Reflection;

[assembly: AssemblyCompany("TestCompany")]
[assembly: AssemblyProduct("TestProduct")]
[assembly: AssemblyTitle("Program.Tests")]
[assembly: AssemblyVersion("1.2.3.4")]
