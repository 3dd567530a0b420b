using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("MileLio.Tests")]
