using System.Runtime.CompilerServices;

// AsyncRequestCache takes its clock, id source and sleep through an internal constructor.
[assembly: InternalsVisibleTo("PELDEBEX.Utils.Tests")]
