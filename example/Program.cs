// The example: plays the Unity player, runs 5 s of frames and prints the last frame's screen.
// Arguments: [platform] [player id] [player name], Android 1001 Alice by default.
using System;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        Application.platform = Enum.Parse<RuntimePlatform>(args.Length > 0 ? args[0] : "Android");
        AccountDataManager.singleton.playerId = args.Length > 1 ? long.Parse(args[1]) : 1001;
        AccountDataManager.singleton.playerName = args.Length > 2 ? args[2] : "Alice";
        new GameObject("OutLogManager").AddComponent_<OutLogManager>();
        new GameObject("Athena_BindCallBack").AddComponent_<Athena_BindCallBack>();
        HeyZapImpl.Init("example-publisher");
        HeyZapImpl.FetchAd();
        if (HeyZapImpl.IsAvailable())
        {
            HeyZapImpl.ShowAd();
        }
        Player.Run(5);
        Console.WriteLine("---- screen ----");
        foreach (string label in Player.screen)
        {
            Console.WriteLine(label);
        }
    }
}
