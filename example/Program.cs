using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: loads the scene (MainMenu, or the first argument), creates its objects,
/// runs every Awake then every Start, and sends each typed "object method" line as a button would.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "MainMenu");

        GameObject boot = new GameObject("GameBoot");
        GameObject ads = new GameObject("Ads");
        GameObject admob = new GameObject("Admob");
        GameObject menu = new GameObject("MainMenu");
        GameObject ratePanel = new GameObject("RatePanel");
        ratePanel.SetActive(false);
        GameObject[] scene = { boot, ads, admob, menu, ratePanel };

        // AddComponent runs each Awake.
        boot.AddComponent<GameBoot>();
        ads.AddComponent<Ads>();
        admob.AddComponent<AdmobHelperScript>();
        menu.AddComponent<MainMenu>().rateUS_ = ratePanel;
        boot.SendMessage("Start");
        ads.SendMessage("Start");
        admob.SendMessage("Start");
        menu.SendMessage("Start");

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject target = words.Length == 2 ? Array.Find(scene, o => o.name == words[0]) : null;
            if (target != null)
            {
                target.SendMessage(words[1]);
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("Type: <object> <method>, object one of GameBoot Ads Admob MainMenu");
            }
        }
    }
}
