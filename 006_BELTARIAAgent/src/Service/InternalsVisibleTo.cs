using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BELTARIAAgent.Tests")]
