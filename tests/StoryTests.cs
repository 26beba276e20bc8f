/*
 * Each test builds a story scene from acts, officers, humans and vehicles, then runs frames to
 * check the scripted sequence. That sequence covers humans boarding the bus, the officers' lines,
 * the switch from act one to act two, the kill count, the truck and the robot's looping combo.
 * Places lie along z, with the hero at the origin from Kit.Level. Most asserts compare z values
 * against the spots these helpers set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Kit;

// Jobs 24-27: the story level, the truck and the robot.
public class StoryTests
{
    // An officer with a label that types its messages.
    static GameObject Officer(string tag, float z)
    {
        var officer = Go(tag, z);
        officer.Add<NavMeshAgent>();
        officer.Add<Animator>();
        officer.Add<BoxCollider>();
        // The label is a child, so Kit's Text() finds it through GetComponentInChildren, and
        // SlowTypeMessage types into it.
        var label = Go("Untagged", z, officer);
        label.Add<SlowTypeMessage>().textObject = label.Add<Text>();
        return officer;
    }

    // The acts: act two is off, with its player spawn point at z = 100; act one ends where John
    // reaches z = -20.
    static ActManager Acts()
    {
        var acts = New<ActManager>();
        acts.cover = New<CanvasGroup>();
        acts.acts = new[] { Go(), Go() };
        acts.acts[1].SetActive(false);
        // Enabled on act two holds the spawn point. The second test expects the hero there once
        // act two turns on.
        acts.acts[1].Add<Enabled>().playerSpawnPoint = Go("Untagged", 100).transform;
        Go("Untagged", -20, acts.acts[0]).Add<BeginActTwo>().gameObject.Add<BoxCollider>();
        return acts;
    }

    static GameObject Human(float z)
    {
        var human = Go("Human", z);
        human.Add<Animator>();
        human.Add<BoxCollider>();
        human.Add<HumanController>();
        return human;
    }

    [Fact]
    public void ActOneTakesTheHumansToTheBusThenJohnLeadsTheWay()
    {
        var settings = Level();
        var acts = Acts();
        // The bus stands at z = 30. The two ActOne objects at 50 and 60 spawn from the same zombie
        // prefab.
        var bus = Go("Untagged", 30, acts.acts[0]);
        bus.Add<Bus>();
        bus.Add<BoxCollider>();
        var zombies = Go("Untagged", 50, acts.acts[0]).Add<ActOne>();
        zombies.zombies = new[] { Prefab<NavMeshAgent>("Zombie").gameObject };
        Go("Untagged", 60, acts.acts[0]).Add<ActOne>().zombies = zombies.zombies;
        var humans = Go("Untagged", 40, acts.acts[0]).Add<HumanSpawner>();
        humans.totalToSpawn = 2;
        humans.moveTo = bus.transform;
        humans.humans = new[] { Host.Prefab(Human(0)) };
        // A second human starts near the bus and heads for it only once Run is called.
        var walker = Human(35).Add<MoveTo>();
        walker.moveTo = bus.transform;
        var director = New<Director>();
        director.john = Officer("John", -5);
        director.will = Officer("Untagged", -6);
        director.johnsEndNavPoint = acts.acts[0].GetComponentInChildren<BeginActTwo>().transform;
        director.willsEndNavPoint = Go("Untagged", -21).transform;
        director.johnsCamera = New<Camera>();
        // John's camera stays off until every human has reached the bus.
        Host.Frame();
        Assert.False(director.johnsCamera.gameObject.activeSelf);
        walker.Run();
        // After 30 seconds of frames, zombies have spawned and no human is left. John calls the
        // player over on the HUD, and his camera is on.
        Host.Run(30, 0.1f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Zombie"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Human"));
        Assert.Equal("Come see me when you're ready.", settings.officerMessage.text);
        Assert.True(director.johnsCamera.gameObject.activeSelf);
        // The zombie count is kept to show that no more spawn after act one has ended.
        int spawned = GameObject.FindGameObjectsWithTag("Zombie").Length;
        // Standing on John clears the HUD message and starts his typed line.
        Hero.transform.position = director.john.transform.position;
        Host.Run(4.5f);
        Assert.Equal("", settings.officerMessage.text);
        Assert.Equal("Let's head to the bus and get out of here!", director.john.Text());
        Host.Run(5);
        Assert.Equal(spawned, GameObject.FindGameObjectsWithTag("Zombie").Length);
        // Will ends at his own point, z = -21, and act one has handed over to act two.
        Assert.Equal(-21, director.will.transform.position.z);
        Assert.False(acts.acts[0].activeSelf);
        Assert.True(acts.acts[1].activeSelf);
    }

    [Fact]
    public void ActTwoFadesInRoamsAndCountsKillsToTheBriefing()
    {
        var settings = Level();
        var acts = Acts();
        var director = New<DirectorTwo>();
        director.killCountForSuccess = 2;
        director.john = Officer("John", -20);
        director.will = Officer("Untagged", -30);
        director.johnsCamera = Go();
        var zombies = new[] { Zombie(110), Zombie(120) };
        foreach (var zombie in zombies)
        {
            zombie.gameObject.Add<TrackKills>();
            zombie.transform.SetParent(acts.acts[1].transform, true);
        }
        // The first frame turns act two on with no errors logged and puts the hero at the spawn
        // point, z = 100.
        Assert.Empty(Printed(() => Host.Frame(), errors: true));
        Assert.True(acts.acts[1].activeSelf);
        Assert.Equal(100, Hero.transform.position.z);
        Host.Run(1);
        // The cover fades out: part way after one second, fully gone after three.
        Assert.InRange(acts.cover.alpha, 0.1f, 0.9f);
        Host.Run(2);
        Assert.Equal(0, acts.cover.alpha);
        Assert.NotEqual(110, zombies[0].transform.position.z);
        // With killCountForSuccess at 2, the first kill leaves the HUD message empty. The second
        // brings John's call and his camera.
        zombies[0].healthPoints = 0;
        Host.Frame();
        Assert.Equal("", settings.officerMessage.text);
        zombies[1].healthPoints = 0;
        Host.Frame();
        Assert.Equal("Come see me when you're ready.", settings.officerMessage.text);
        Assert.True(director.johnsCamera.activeSelf);
        Hero.transform.position = director.john.transform.position;
        // Standing on John for six seconds types his briefing and turns his camera back off.
        Host.Run(6);
        Assert.Equal("We got reports of people trapped throughout the city.", director.john.Text());
        Assert.False(director.johnsCamera.activeSelf);
        // After the gift the round counter reads 60 / 60.
        Arms(Gun("pistol"), Gun("m16", 30));
        director.GivePlayerGunBeforeSendingToDeath();
        Assert.Equal("60 / 60", settings.roundCount.text);
    }

    [Fact]
    public void TruckDrivesAndTurnsAndTheHeroGetsOutWhereItStands()
    {
        var settings = Level();
        var director = New<DirectorTwo>();
        var truck = New<CharacterController>("Untagged", 20);
        truck.enabled = false;
        truck.gameObject.Add<TruckController>().enabled = false;
        director.truck = truck.gameObject;
        director.trucksCanvas = Go();
        director.trucksExitCanvas = Go();
        director.trucksCamera = Go();
        director.hero = Hero.gameObject;
        director.retical = settings.retical;
        // The truck and its controller start disabled. DriveVehicle has to enable them, because
        // CharacterController.Move does nothing while disabled. It also hides the hero and the
        // reticle.
        director.DriveVehicle();
        Assert.False(director.hero.activeSelf || director.retical.activeSelf);
        Host.Axis("Vertical", 1);
        Host.Run(1);
        // One second of full Vertical input takes the truck from z = 20 to 30, ten units a second
        // along its facing.
        Assert.Equal(30, truck.transform.position.z, 3);
        Host.Axis("Vertical", 0);
        Host.Axis("Horizontal", 1);
        Host.Run(1.5f);
        // A second and a half of Horizontal input turns the truck to 90 degrees, sixty degrees a
        // second.
        Assert.Equal(90, truck.transform.eulerAngles.y, 1);
        Host.Axis("Horizontal", 0);
        Host.Axis("Vertical", 1);
        Host.Run(1);
        // Now facing +x, another second forward moves x from 0 to 10 while z stays at 30.
        Assert.Equal(10, truck.transform.position.x, 3);
        // Once the hero exits, the truck stays where it stopped and the hero appears at its
        // position, with the reticle back.
        director.ExitVehicle();
        Host.Run(1);
        Assert.True(director.hero.activeSelf && director.retical.activeSelf);
        Assert.Equal(10, truck.transform.position.x, 3);
        Assert.Equal(30, truck.transform.position.z, 3);
        Assert.Equal(truck.transform.position, Hero.transform.position);
    }

    [Fact]
    public void RobotKeepsItsComboLooping()
    {
        Host.Clear();
        var animation = New<Animation>();
        animation.gameObject.Add<robo_animationCheck_free>();
        Host.Frame();
        Assert.True(animation.IsPlaying("cmb_street_fight"));
        // Playing another clip breaks the combo only until the script's next frame.
        animation.Play("jump");
        Host.Frame();
        Assert.True(animation.IsPlaying("cmb_street_fight"));
    }
}
