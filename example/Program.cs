// The start: loads the first scene, then reads commands (tap NAME, wait SECONDS) and prints the
// screen after each.
using System;

Commands.Start();
Console.WriteLine(Commands.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
	if (line.Trim() == "")
		continue;
	Console.WriteLine("> " + line.Trim());
	Console.WriteLine(Commands.Run(line));
}
