using System.Runtime.CompilerServices;

// The tests reach Program (internal), as Main leaves it, to begin behind the licence check.
[assembly: InternalsVisibleTo("HyperRenta.Tests")]
