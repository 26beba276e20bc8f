// The start: what the engine's player does with the game. It builds the menu (level 0) and the
// survival level (level 1) from the scripts, loads the menu, presses Play, holds Shoot and plays about
// a minute, printing what the HUD shows every few seconds.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The constructor puts the object straight into the scene, so any script added to it wakes at
    /// once; z places it along the zombies' path, and the spawners use z = 30.
    /// </summary>
    static GameObject Make(string name, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(0, 0, z);
        return g;
    }

    static Text Label() => Make("label").AddComponent<Text>();

    static void SurvivalLevel()
    {
        var settings = Make("settings").AddComponent<Settings>();
        settings.gameObject.AddComponent<Leaderboard>();
        settings.gameObject.AddComponent<WaveController>();
        settings.retical = Make("reticle");
        settings.message = Label();
        settings.officerMessage = Label();
        settings.roundCount = Label();
        settings.healthBar = Label();
        settings.perkIcon = Make("perk icon").AddComponent<Image>();
        settings.screenFlash = Make("screen flash").AddComponent<Image>();
        settings.gameOverScreen = Make("game over");
        // Hidden until Settings.GameOver shows it; Main's loop stops as soon as it turns active.
        settings.gameOverScreen.SetActive(false);

        // The player stands at the origin, the camera looking down the zombies' path along +z.
        var player = Make("player");
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        player.AddComponent<HeroController>();
        Make("camera").AddComponent<Camera>().tag = "MainCamera";

        // Out of the scene, this Gun's own Start and Update are never called by the frame loop;
        // Instantiate copies it back into the scene.
        var pistol = Host.Prefab(Make("pistol")).AddComponent<Gun>();
        pistol.gunName = "pistol";
        pistol.magazineCapacity = pistol.currentCapacity = 200;
        pistol.isFullyAutomatic = true;
        pistol.delayBetweenRounds = 0.3f;
        var weapons = player.AddComponent<WeaponController>();
        weapons.weapons = new System.Collections.Generic.List<Gun> { pistol };
        weapons.primaryWeapon = pistol;
        weapons.leftArm = Make("left arm").transform;
        weapons.rightArm = Make("right arm").transform;

        var zombie = Make("zombie");
        zombie.tag = "Zombie";
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<BoxCollider>();
        var zombieScript = zombie.AddComponent<Zombie>();
        zombieScript.healthPack = Host.Prefab(Make("health pack"));
        zombieScript.healthPack.AddComponent<PickUpHealthPack>();
        zombieScript.bomb = Host.Prefab(Make("bomb"));
        zombieScript.bomb.AddComponent<Bomb>();
        // The zombie becomes a template only after its fields point at the other two templates;
        // its copies keep those same references, since Instantiate remaps only objects inside the
        // copied tree.
        Host.Prefab(zombie);

        for (int i = 0; i < 3; i++)
        {
            // Three spawners stand at one point, 30 units down +z from the player at the origin.
            var spawner = Make("spawner", 30).AddComponent<SpawnZombie>();
            spawner.zombies = new[] { zombie };
            spawner.player = player.transform;
        }
    }

    static void Main()
    {
        // Only registered here: each builder runs when its level is loaded, after Host.Clear has
        // emptied the scene.
        Host.Level(0, () => Make("menu").AddComponent<Startup>());
        Host.Level(1, SurvivalLevel);
        Application.LoadLevel(0);
        // One frame runs the menu's Start before the game is launched.
        Host.Frame();
        UnityEngine.Object.FindObjectOfType<Startup>().LaunchGame();
        // Held from here on: Input reports Shoot as down in the next frame only, and as held in
        // every frame after it.
        Host.Hold("Shoot");
        Host.Frame();
        // Prints at 0, 3, … 60 s, 21 lines, with Run(3) after each line, which is about 150 frames
        // of 0.02 s.
        for (int second = 0; second <= 60; second += 3)
        {
            var hud = Settings.instance;
            // FindObjectsOfType sees only live, active scene objects, so the zombie template is
            // not counted.
            Console.WriteLine($"{second,2} s  message: '{hud.message.text}'  health: {hud.healthBar.text}  rounds: {hud.roundCount.text}  coins: {hud.coins}  zombies: {UnityEngine.Object.FindObjectsOfType<Zombie>().Length}");
            if (hud.gameOverScreen.activeSelf)
            {
                Console.WriteLine("GAME OVER");
                break;
            }
            Host.Run(3);
        }
    }
}
