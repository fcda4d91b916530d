// The program keeps its state in statics (GlobalGame, the event engine, the engine stand-in's loop):
// test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
