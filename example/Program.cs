// The example host: starts the game from its boot scene with the save folder it is given, turns
// typed lines into clicks and prints the screen after each. Quitting saves the profile.
using System;
using UnityEngine;

static class Program
{
    const string Lines = "card N, costume N, set, upgrade, closet, equip, unequip, quit";

    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- <save folder>");
            return 2;
        }
        Host.SetSaveFolder(args[0]);
        Scenes.Register();
        Scenes.Boot();
        if (CharacterInventorySceneManager.instanceEnabled == false)
        {
            Console.Error.WriteLine("The character room did not open: is the game server running?");
            return 1;
        }
        Console.Write(Host.PrintScreen());

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Scenes.Click(line))
            {
                Console.Write(Host.PrintScreen());
            }
            else
            {
                Console.WriteLine("Lines: " + Lines);
            }
        }
        Application.Quit();
        return 0;
    }
}
