using Xunit;

// Several tests capture Console.Out or change static settings and the current directory: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
