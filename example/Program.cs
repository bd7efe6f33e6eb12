// The project's start: the host's part of the game around the stand-in engine in stubs/. It reads
// lines from standard input and prints what the screen shows after each (see README).
using System;
using UnityEngine;

Scenes.Start();
Console.WriteLine(Scenes.Screen());
for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
{
    Scenes.Type(line);
    Console.WriteLine(Scenes.Screen());
}
