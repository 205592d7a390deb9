// The lowercase tracing game names the texture-painting script's classes DrawingLowerCase,
// SamplesTracingLowerCase and BrushToolTracingLowerCase: the same script (stubs/Drawing).
global using DrawingLowerCase = Drawing;
global using SamplesTracingLowerCase = Samples;
global using BrushToolTracingLowerCase = BrushTool;
