/*
 * Loads the level named by the argument, then runs each standard input line as a command.
 */
using System;
using System.Linq;

if (args.Length != 1 || !Level.Modes.Contains(args[0]))
{
	Console.WriteLine("usage: dotnet run --project example -- " + string.Join("|", Level.Modes));
	return 1;
}

Level.Load(args[0]);
string line;
while ((line = Console.ReadLine()) != null)
	Level.Do(line);
return 0;
