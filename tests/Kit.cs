using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes the way the game's levels join the scripts.
static class Kit
{
    public static GameObject Go(string tag = "Untagged", float z = 0, GameObject parent = null)
    {
        var g = new GameObject(tag) { tag = tag };
        g.transform.position = new Vector3(0, 0, z);
        g.transform.SetParent(parent?.transform, true);
        return g;
    }

    public static T Add<T>(this GameObject g) where T : Component => g.AddComponent<T>();
    public static T New<T>(string tag = "Untagged", float z = 0) where T : Component => Go(tag, z).Add<T>();
    public static T Prefab<T>(string tag = "Untagged") where T : Component => Host.Prefab(new GameObject(tag) { tag = tag }).Add<T>();
    public static string Text(this GameObject g) => g.GetComponentInChildren<Text>().text;
    public static string Text(this Component c) => c.gameObject.Text();

    // A survival scene: Settings with its HUD and a leaderboard, the main camera looking down +z and
    // the player at the origin.
    public static Settings Level()
    {
        Host.Clear();
        var s = New<Settings>();
        s.gameObject.Add<Leaderboard>();
        s.retical = Go();
        s.message = New<Text>();
        s.officerMessage = New<Text>();
        s.roundCount = New<Text>();
        s.healthBar = New<Text>();
        s.perkIcon = New<Image>();
        s.screenFlash = New<Image>();
        s.screenFlash.enabled = false;
        s.gameOverScreen = Go();
        s.gameOverScreen.SetActive(false);
        New<Camera>("MainCamera");
        var player = New<HeroController>("Player");
        player.gameObject.Add<BoxCollider>();
        return s;
    }

    public static HeroController Hero => UnityEngine.Object.FindObjectOfType<HeroController>();

    // A zombie at z, or a zombie prefab, that can drop a health pack or a bomb.
    public static Zombie Zombie(float z, bool prefab = false)
    {
        var zombie = New<Zombie>("Zombie", z);
        zombie.gameObject.Add<NavMeshAgent>();
        zombie.gameObject.Add<BoxCollider>();
        Go("Untagged", z, zombie.gameObject).Add<Renderer>();
        zombie.healthPack = Prefab<PickUpHealthPack>().gameObject;
        zombie.bomb = Prefab<Bomb>().gameObject;
        if (prefab)
            Host.Prefab(zombie.gameObject);
        return zombie;
    }

    public static Button Button()
    {
        var button = New<Button>();
        Go("Untagged", 0, button.gameObject).Add<Text>();
        return button;
    }

    public static Gun Gun(string name, int rounds = 12, bool melee = false)
    {
        var gun = Prefab<Gun>();
        gun.gunName = name;
        gun.magazineCapacity = gun.currentCapacity = rounds;
        gun.isMelee = melee;
        gun.selectionImage = new Sprite();
        return gun;
    }

    // The player's arms holding the first gun, with the alternate weapon button.
    public static WeaponController Arms(params Gun[] guns)
    {
        var arms = New<WeaponController>();
        arms.weapons = new List<Gun>(guns);
        arms.primaryWeapon = guns[0];
        arms.leftArm = Go().transform;
        arms.rightArm = Go().transform;
        New<AlternateButtonController>().icon = New<Image>().gameObject;
        Host.Frame();
        return arms;
    }

    public static void Shoot()
    {
        Host.Hold("Shoot");
        Host.Frame();
        Host.Hold("Shoot", false);
        Host.Frame();
    }

    // What the stand-ins print, or with errors what they log as errors, while the action runs.
    public static string Printed(Action action, bool errors = false)
    {
        var was = errors ? Console.Error : Console.Out;
        Action<TextWriter> set = errors ? Console.SetError : Console.SetOut;
        var printed = new StringWriter();
        set(printed);
        try { action(); } finally { set(was); }
        return printed.ToString();
    }
}
