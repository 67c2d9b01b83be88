using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TranslationTool.Tests")]
