using System.Reflection;

// Company, product and version: the licence manager builds its folder from them (<CommonAppData>\<Company>\KOSIM\<Major.Minor>),
// the window-state registry path names the same company.
[assembly: AssemblyCompany("Evdania GmbH")]
[assembly: AssemblyProduct("KOSIM")]
[assembly: AssemblyTitle("KOSIM")]
[assembly: AssemblyVersion("7.8.0.0")]
[assembly: AssemblyFileVersion("7.8.0.0")]
