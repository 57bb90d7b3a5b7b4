using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("EPDB.Tests")]
