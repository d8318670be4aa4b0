/*
 * Runs each console line as a game command until quit or end of input.
 */
using System;
using UnityEngine;

Game.Start();
Console.WriteLine(Game.Status());
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine(Game.Run(line));
}
