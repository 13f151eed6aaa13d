// Starts the game as the engine would: loads "Start", then plays it from typed commands, one a
// line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

Console.OutputEncoding = Encoding.UTF8;
Host.Register();
Engine.Load("Start");
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    string argument = words.Length > 1 ? words[1].Trim() : "";
    if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Host.Wait(seconds);
    else if (command == "tap") Host.Tap();
    else if (command == "press" && argument != "") Host.Press(argument);
    else if (command == "key" && argument == "escape") Host.Key(KeyCode.Escape);
    else if (command == "show") Console.Write(Host.Show());
    else if (command != "") Console.WriteLine("commands: wait S | tap | press NAME | key escape | show");
}
if (Application.quitting) Console.WriteLine("quit");
