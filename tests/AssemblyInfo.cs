using Xunit;

// Tests share files beside the assemblies (LocalCulture.txt, update.config) and the thread culture.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
