using System.Runtime.CompilerServices;

// the tests set Varaint (internal setters) as Init does
[assembly: InternalsVisibleTo("StandardPecker.Tests")]
