using Xunit;

// The tests share the engine stand-in's statics (paths, scene, time) and the game's singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
