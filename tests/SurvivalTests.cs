/*
 * Drives the survival game through scripted frames and checks the results. Each test first builds
 * a scene with the Kit helpers (usually a Level, sometimes starting from Host.Clear), then wires
 * components to each other or to Hero by hand. It then advances play with Host.Frame or Host.Run
 * and asserts on Settings state, on UI text and on which objects still exist. Scene state such as
 * Hero and Settings.instance is reached through static members, so each test rebuilds it before
 * use.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xunit;
using static Kit;
using Object = UnityEngine.Object;

// Jobs 11-23: the survival level.
public class SurvivalTests
{
    [Fact]
    public void SurvivalLevelStartsFromTheMenuAndPlaysItsWaves()
    {
        // The callback builds level 1 for the menu to load: two zombies per wave, a
        // WaveController, and one spawner at x = -5 and one at x = 5, both at z = 20. Each spawner
        // is aimed at Hero.
        Host.Level(1, () =>
        {
            var level = Level();
            level.zombiesPerWave = 2;
            level.gameObject.Add<WaveController>();
            Hero.totalHealth = 1000;
            // The step of 10 gives exactly two passes, x = -5 and x = 5.
            for (int x = -5; x <= 5; x += 10)
            {
                var spawner = New<SpawnZombie>("Untagged", 20);
                spawner.transform.position = new Vector3(x, 0, 20);
                spawner.zombies = new[] { Zombie(0, true).gameObject };
                spawner.player = Hero.transform;
            }
        });
        Host.Clear();
        // LaunchGame goes through the level registered with Host.Level, so the scene checked below
        // is the one the callback built.
        New<Startup>().LaunchGame();
        Host.Frame();
        var settings = Settings.instance;
        Assert.Equal("Wave 1 begins in 10", settings.message.text);
        // Running 10.5 seconds goes half a second past the ten-second countdown, and the wave must
        // then be active with the message cleared.
        Host.Run(10.5f);
        Assert.True(settings.isWaveActive);
        Assert.Equal("", settings.message.text);
        Host.Run(40, 0.1f);
        var zombies = Object.FindObjectsOfType<Zombie>();
        // Two zombies are expected, matching zombiesPerWave.
        Assert.Equal(2, zombies.Length);
        // Each spawned zombie's NavMeshAgent speed must fall in the range 3.5 to 5.5.
        Assert.All(zombies, z => Assert.InRange(z.GetComponent<NavMeshAgent>().speed, 3.5f, 5.5f));
        foreach (var zombie in zombies)
            zombie.healthPoints = 0;
        // After the last zombie dies, 6 seconds later the wave has ended and paid 20 coins, which
        // is 10 for each of the two kills.
        Host.Run(6);
        Assert.Equal(20, settings.coins);
        Assert.False(settings.isWaveActive);
        Host.Run(5);
        // Only the prefix is checked, because the countdown number depends on how far it has run.
        Assert.StartsWith("Wave 2 begins in ", settings.message.text);
    }

    [Fact]
    public void ZombiesChaseAndBiteUntilTheGameIsOver()
    {
        var settings = Level();
        var zombie = Zombie(10);
        zombie.gameObject.Add<FindPlayer>().target = Hero.transform;
        Hero.transform.position = new Vector3(5, 0, 0);
        // Frames advance until the first bite drops health to 9, and stop after 500 frames if it
        // never comes.
        for (int i = 0; i < 500 && Hero.currentHealth != 9; i++)
            Host.Frame();
        // By the time it bites, the zombie has closed to within 2.7 units of Hero at x = 5.
        Assert.True(Vector3.Distance(zombie.transform.position, Hero.transform.position) < 2.7f);
        Assert.Equal("9", settings.healthBar.text);
        Assert.True(settings.screenFlash.enabled);
        // The screen flash set by the bite must be gone 0.2 seconds later.
        Host.Run(0.2f);
        Assert.False(settings.screenFlash.enabled);
        // Another 12 seconds of bites must take health from 9 to 0 and show the game over screen.
        Host.Run(12);
        Assert.Equal("0", settings.healthBar.text);
        Assert.True(settings.gameOverScreen.activeSelf);
    }

    [Fact]
    public void ShotsSpendRoundsHurtAndKillPayingCoinsAndDebris()
    {
        var settings = Level();
        var gun = Gun("pistol", 3);
        gun.damagePerHit = 5;
        Arms(gun);
        var zombie = Zombie(5);
        var block = Prefab<SpawnAndFall>();
        block.gameObject.Add<Rigidbody>();
        zombie.zombieBlocks = block.gameObject;
        // The first 5-damage hit leaves 5 health points, so the zombie started at 10. It also
        // spends one of the 3 rounds, giving "2 / 3".
        Shoot();
        Assert.Equal(5, zombie.healthPoints);
        Assert.Equal("2 / 3", settings.roundCount.text);
        Shoot();
        // The second hit takes health to 0 and destroys the zombie, which pays 10 coins and leaves
        // one SpawnAndFall block.
        Assert.True(zombie == null);
        Assert.Equal(10, settings.coins);
        Assert.Single(Object.FindObjectsOfType<SpawnAndFall>());
        // The block must be gone after 1.1 seconds.
        Host.Run(1.1f);
        Assert.Empty(Object.FindObjectsOfType<SpawnAndFall>());
        var next = Zombie(5);
        Shoot();
        Assert.Equal("0 / 3", settings.roundCount.text);
        // This fourth shot comes with 0 rounds left, so it neither damages the zombie nor changes
        // the count.
        Shoot();
        Assert.Equal(5, next.healthPoints);
        Assert.Equal("0 / 3", settings.roundCount.text);
    }

    [Fact]
    public void KillsDropAtMostTwoHealthPacksAndOneBomb()
    {
        Level();
        // Killing 300 zombies one frame apart must yield one or two health packs and exactly one
        // bomb.
        for (int i = 0; i < 300; i++)
        {
            Zombie(5).healthPoints = 0;
            Host.Frame();
        }
        Assert.InRange(Object.FindObjectsOfType<PickUpHealthPack>().Length, 1, 2);
        Assert.Single(Object.FindObjectsOfType<Bomb>());
    }

    [Fact]
    public void MobileFireButtonFiresOnTapAndWhileHeldWithTheDelay()
    {
        Level();
        var uzi = Gun("uzi", 100);
        uzi.isFullyAutomatic = true;
        uzi.delayBetweenRounds = 0.1f;
        var arms = Arms(uzi);
        var fire = New<FireWeapon>();
        fire.weaponController = arms;
        fire.fireController = New<ButtonController>();
        Host.Frame();
        var inHand = fire.weaponController.GetActiveGun();
        // Pressing fires one round at once, 100 to 99.
        fire.fireController.OnPointerDown(null);
        Assert.Equal(99, inHand.currentCapacity);
        Host.Run(1);
        // Holding for 1 second at 0.1 seconds per round should fire about 10 more. The range 88 to
        // 91 allows for frame timing.
        Assert.InRange(inHand.currentCapacity, 88, 91);
        fire.fireController.OnPointerUp(null);
        int left = inHand.currentCapacity;
        // After release, a further second must not spend any rounds.
        Host.Run(1);
        Assert.Equal(left, inHand.currentCapacity);
    }

    [Fact]
    public void MeleeSwingsTheArmAndHitsWithoutAmmo()
    {
        Level();
        var arms = Arms(Gun("club", 0, true));
        var arm = New<MoveArm>();
        var zombie = Zombie(2);
        // With Shoot held, the club gun has 0 rounds yet still hits the zombie, taking it from 10
        // to 7 health. After the second frame the arm has swung away from 0.
        Host.Hold("Shoot");
        Host.Frame();
        Host.Frame();
        Assert.NotEqual(0, arm.transform.eulerAngles.x);
        Assert.Equal(7, zombie.healthPoints);
        Assert.Equal(0, arms.GetActiveGun().currentCapacity);
        // Within 0.3 seconds the arm returns to an x angle of 0.
        Host.Run(0.3f);
        Assert.Equal(0, arm.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void BoughtGunGoesInHandAndOnTheAlternateButton()
    {
        var settings = Level();
        var m16 = Gun("m16", 30);
        var arms = Arms(Gun("pistol"), m16);
        var pistol = arms.GetActiveGun();
        // Buying m16 puts it in hand with its full "30 / 30" rounds and hides the pistol.
        arms.BuyWeapon("m16");
        Assert.Equal("m16", arms.GetActiveGun().gunName);
        Assert.Equal("30 / 30", settings.roundCount.text);
        Assert.False(pistol.gameObject.activeSelf);
        var icon = Object.FindObjectOfType<AlternateButtonController>().icon.GetComponent<Image>();
        Assert.Same(m16.selectionImage, icon.sprite);
        // The alternate button shows the m16 image with r + g + b summing to 0 and alpha 1, that
        // is opaque black.
        Assert.Equal((0f, 1f), (icon.color.r + icon.color.g + icon.color.b, icon.color.a));
        // Switching back to primary shows the pistol and hides the alternate gun, and switching
        // again reverses it.
        arms.ActivateAPrimaryWeapon();
        Assert.Same(pistol, arms.GetActiveGun());
        Assert.False(arms.alternateWeapon.gameObject.activeSelf);
        arms.ActivateAlternateWeapon();
        Assert.Equal("m16", arms.GetActiveGun().gunName);
        Assert.False(pistol.gameObject.activeSelf);
    }

    [Fact]
    public void GunShopSellsWhenCoinsCoverTheCost()
    {
        var settings = Level();
        var arms = Arms(Gun("pistol"), Gun("m16"));
        var shop = New<GunShopController>();
        shop.cost = 10;
        shop.purchaseButton = Button();
        settings.coins = 9;
        // After a frame with 9 coins against a cost of 10, the button is disabled and reads "YOU
        // NEED MORE COINS". Both purchases then do nothing.
        Host.Frame();
        Assert.False(shop.purchaseButton.interactable);
        Assert.Equal("YOU NEED MORE COINS", shop.purchaseButton.Text());
        shop.BuyGun("m16");
        shop.BuyHealth();
        Assert.Equal(("pistol", 9), (arms.GetActiveGun().gunName, settings.coins));
        settings.coins = 25;
        Host.Frame();
        Assert.True(shop.purchaseButton.interactable);
        Assert.Equal("BUY", shop.purchaseButton.Text());
        // With 25 coins the gun costs 10, leaving 15.
        shop.BuyGun("m16");
        Assert.Equal(("m16", 15), (arms.GetActiveGun().gunName, settings.coins));
        Hero.currentHealth = 3;
        // Buying health costs 10 (15 to 5) and adds 5 health (3 to 8).
        shop.BuyHealth();
        Assert.Equal((8, 5), (Hero.currentHealth, settings.coins));
    }

    [Fact]
    public void RewardShopGivesARandomGunButTheClubOrARandomPerk()
    {
        var settings = Level();
        var arms = Arms(Gun("pistol"), Gun("CLUB", 0, true), Gun("m16"));
        var slots = New<RewardShopController>();
        slots.cost = 10;
        slots.purchaseButton = Button();
        settings.coins = 105;
        // Ten purchases at 10 coins spend 100 of the 105. None of them may put the "CLUB" gun in
        // hand.
        for (int i = 0; i < 10; i++)
        {
            slots.BuyGun();
            Assert.NotEqual("CLUB", arms.GetActiveGun().gunName);
        }
        // The 5 coins left are below the cost, so after a frame the button is disabled.
        Host.Frame();
        Assert.False(slots.purchaseButton.interactable);
        var perks = New<PerkController>();
        perks.perks = new List<Perk> { New<Perk>() };
        perks.perks[0].icon = new Sprite();
        settings.coins = 10;
        // With one perk in the list, the random pick must be that perk, its icon is shown, and 10
        // coins are spent.
        slots.BuyRandomPerk();
        Assert.Same(perks.perks[0], perks.activePerk);
        Assert.Same(perks.perks[0].icon, settings.perkIcon.sprite);
        Assert.Equal(0, settings.coins);
    }

    [Fact]
    public void PerksRefillHealAndBombButAmmoWaitsOutTheMelee()
    {
        var settings = Level();
        var arms = Arms(Gun("pistol", 12), Gun("club", 0, true));
        var perks = New<PerkController>();
        // Use activates a fresh perk with the given name and uses it at once.
        void Use(string name)
        {
            var perk = New<Perk>();
            perk.perkName = name;
            perk.icon = new Sprite();
            perks.ActivatePerk(perk);
            perks.UsePerk();
        }
        arms.GetActiveGun().currentCapacity = 1;
        // The ammo perk refills the pistol from 1 to its capacity of 12 and hides the perk icon.
        Use("ammo");
        Assert.Equal(12, arms.GetActiveGun().currentCapacity);
        Assert.False(settings.perkIcon.enabled);
        Hero.currentHealth = 2;
        // The health pack perk adds 5 health, 2 to 7.
        Use("healthpack");
        Assert.Equal(7, Hero.currentHealth);
        var zombie = Zombie(30);
        Use("bomb");
        // The bomb perk has destroyed the zombie by the next frame.
        Host.Frame();
        Assert.True(zombie == null);
        // While the club is in hand, the ammo perk stays active and its icon stays shown.
        arms.BuyWeapon("club");
        Use("ammo");
        Assert.Equal("ammo", perks.activePerk.perkName);
        Assert.True(settings.perkIcon.enabled);
    }

    [Fact]
    public void PickupsHealAndBombOnTouch()
    {
        Level();
        Host.Frame();
        Hero.currentHealth = 2;
        var pack = New<PickUpHealthPack>();
        pack.gameObject.Add<BoxCollider>();
        // Touching the health pack adds 5 health (2 to 7) and removes the pack.
        Host.Frame();
        Assert.Equal(7, Hero.currentHealth);
        Assert.True(pack == null);
        var zombie = Zombie(30);
        // One bomb is placed at the far position and one near the zombie. The near bomb must
        // destroy the zombie within 1 second.
        var far = New<Bomb>("Untagged", 50);
        far.gameObject.Add<BoxCollider>();
        New<Bomb>().gameObject.Add<BoxCollider>();
        Host.Run(1);
        Assert.True(zombie == null);
        // The far bomb must be gone by 30.5 seconds in total.
        Host.Run(29.5f);
        Assert.True(far == null);
    }

    [Fact]
    public void PaintballModePaintsAndKeepsTheLastTwentyDecals()
    {
        var settings = Level();
        settings.coins = 15;
        var paint = New<PainballMode>();
        paint.purchaseButton = Button();
        paint.decalHitWall = Prefab<SpriteRenderer>().gameObject;
        New<BoxCollider>("Paintable", 10).radius = 2;
        Arms(Gun("pistol", 30));
        // Turning on paint costs 10 of the 15 coins, sets the button text to "Enabled" and
        // disables the button.
        paint.TurnOnThePaint();
        Assert.True(settings.paintballModeOn);
        Assert.Equal((5, "Enabled", false), (settings.coins, paint.purchaseButton.Text(), paint.purchaseButton.enabled));
        Shoot();
        // The paintable collider sits at 10 with radius 2, so the decal lands on its surface at z
        // = 8.
        Assert.Equal(8, Object.FindObjectOfType<SpriteRenderer>().transform.position.z, 3);
        // After 22 shots in all, only 20 decals remain.
        for (int i = 0; i < 21; i++)
            Shoot();
        Assert.Equal(20, Object.FindObjectsOfType<SpriteRenderer>().Length);
    }

    [Fact]
    public void JoysticksAndPadsMoveAndTurn()
    {
        Host.Clear();
        PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };
        var sticks = New<ControlJoystick>();
        sticks.leftJoystick = New<Joystick>();
        sticks.rightJoystick = New<Joystick>();
        // Dragging the left stick straight up by 290 pixels for 1 second moves y to 5.
        sticks.leftJoystick.OnPointerDown(At(10, 10));
        sticks.leftJoystick.OnDrag(At(10, 300));
        Host.Run(1);
        Assert.Equal(5, sticks.transform.position.y, 3);
        sticks.leftJoystick.OnPointerUp(At(10, 300));
        // Once the left stick is released, the right stick drag of 50 along x turns the object to
        // a z angle of 285 without moving it.
        sticks.rightJoystick.OnPointerDown(At(0, 0));
        sticks.rightJoystick.OnDrag(At(50, 0));
        Host.Run(1);
        Assert.Equal(5, sticks.transform.position.y, 3);
        Assert.Equal(285, sticks.transform.eulerAngles.z, 1);
        var pads = New<ControlPad>();
        pads.leftPad = New<TouchPad>();
        pads.rightPad = New<TouchPad>();
        pads.leftPad.OnPointerDown(At(0, 0));
        pads.leftPad.OnDrag(At(0, 50));
        // A 50-pixel drag on the left pad moves y by 0.05 in one frame, and holding for another
        // second adds nothing.
        Host.Frame();
        Assert.Equal(0.05f, pads.transform.position.y, 3);
        Host.Run(1);
        Assert.Equal(0.05f, pads.transform.position.y, 3);
        // Dragging the right pad and releasing it leaves the z rotation at 0 after a second.
        pads.rightPad.OnDrag(At(-100, 50));
        pads.rightPad.OnPointerUp(null);
        Host.Run(1);
        Assert.Equal(0, pads.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void CanvasFacesAwayFromTheCameraAndWatcherTurnsToItsPerson()
    {
        Host.Clear();
        New<Camera>("MainCamera").transform.position = new Vector3(10, 0, 0);
        var canvas = New<KeepCanvasFacingCamera>("Untagged", 10);
        var watcher = New<WatchPerson>();
        watcher.thingToWatch = Go().transform;
        watcher.thingToWatch.position = new Vector3(5, 0, 0);
        Host.Frame();
        // With the camera at x = 10, the canvas ends up at a y angle of 315. The watcher turns to
        // 90, toward the point at x = 5.
        Assert.Equal(315, canvas.transform.eulerAngles.y, 1);
        Assert.Equal(90, watcher.transform.eulerAngles.y, 1);
        // Once untilItArrivesAt is the watched transform itself, moving that transform to (0, 0,
        // 5) leaves the watcher still facing 90.
        watcher.untilItArrivesAt = watcher.thingToWatch;
        watcher.thingToWatch.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.Equal(90, watcher.transform.eulerAngles.y, 1);
    }
}
