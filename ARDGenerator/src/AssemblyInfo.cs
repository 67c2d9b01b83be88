using System.Runtime.CompilerServices;

// The tests call AppMain's argument parsing, which is internal.
[assembly: InternalsVisibleTo("ARDGenerator.Tests")]
