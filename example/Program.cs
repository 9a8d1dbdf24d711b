// The start: builds a scene (Main unless one is named), runs its first frame, then acts on the
// commands read from standard input until it ends or the game quits.
using System;
using UnityEngine;

Scenes.Start(args.Length > 0 ? args[0] : "Main");
Host.Frame();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Scenes.Command(line);
    }
    catch (Exception e)
    {
        Console.WriteLine((e.InnerException ?? e).Message);
    }
}
