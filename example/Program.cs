// The start: loads the level given on the command line (1 when left out), then runs the commands
// read from standard input, one a line. Level.cs lists them.
using System;

Level.start (args.Length > 0 ? int.Parse (args[0]) : 1);

string line;
while ((line = Console.ReadLine ()) != null) {
	Level.run (line);
}
