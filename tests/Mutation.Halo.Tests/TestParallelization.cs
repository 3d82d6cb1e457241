using Xunit;

// ImGui keeps one current context per process, so tests that use a context must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
