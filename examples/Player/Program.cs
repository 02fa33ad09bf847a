// examples/Player: plays the game in a terminal. Usage: dotnet run --project examples/Player [-- SCENE]
// The profile folder is $FINDSISTER_PROFILE, or ~/.findsister; remove it to start from a clean profile.
using System;
using System.IO;
using Player;
using UnityEngine;

var profile = Environment.GetEnvironmentVariable("FINDSISTER_PROFILE");
if (string.IsNullOrEmpty(profile)) profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".findsister");
Console.WriteLine("profile: " + profile);
Host.Boot(profile, args.Length > 0 ? args[0] : "0-Start");
Console.WriteLine(Host.Execute("help"));
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim() == "quit") break;
    var answer = Host.Execute(line);
    if (answer.Length > 0) Console.WriteLine(answer);
}
