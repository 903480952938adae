// Stand-in for the main program (022, producer.exe), which does not run here: the taskbar buddy starts it beside
// itself with a command for a project ("-command <command> <project folder>"). It writes the arguments it was
// started with into the file that the environment variable TBB_TESTS_MAIN_PROGRAM_RECORD names, one per line.

var record = Environment.GetEnvironmentVariable("TBB_TESTS_MAIN_PROGRAM_RECORD");
if (!string.IsNullOrEmpty(record)) File.WriteAllLines(record, args);
