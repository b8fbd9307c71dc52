using Xunit;

// The program keeps its settings in static classes, and the window tests share one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
