using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BELTARIAAgent.Tests")]
[assembly: InternalsVisibleTo("BELTARIAAgent.TaskJobs.Tests")]
[assembly: InternalsVisibleTo("BELTARIAAgent.AgentJobs.Tests")]
