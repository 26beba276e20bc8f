/*
 * Handles one weapon's trigger, ammo, fire-rate delay, sounds and hit detection. Start fills the
 * magazine and fills in default damage and range. Fire then runs every frame from Update, and it
 * can also be called with fromUI set. A shot that passes the rate check plays its sound and spends
 * rounds unless the weapon is melee. It may also paint a decal or swing the arm, then raycasts
 * from the camera through the reticle position and damages a Zombie-tagged hit. Finally it reports
 * the round count to Settings and queues the between-rounds sound.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public int roundsPerShot = 1;
    public int magazineCapacity;
    public int damagePerHit;
    public float distance;
    public AudioClip shotSound;
    public AudioClip emptySound;
    public AudioClip soundBetweenRounds;
    public float delayBetweenRounds;
    public bool isFullyAutomatic;

    public string gunName;
    public int currentCapacity;
    public Vector3 positionInHand;

    public bool isMelee;

    // for double handed weapons
    public Vector3 leftArmPosition;
    public Quaternion leftArmRotation;
    public Vector3 rightArmPosition;
    public Quaternion rightArmRotation;
    public Sprite selectionImage;

    public bool isHoldingDownFireButton;

    RaycastHit hit;
    /// <summary>
    /// Seconds since the last accepted shot. Start seeds it with delayBetweenRounds so the first
    /// shot passes the rate check.
    /// </summary>
    float timeSinceLastShot;
    PainballMode paintballMode;

    // Use this for initialization
    void Start()
    {
        // sets current round count to max
        currentCapacity = magazineCapacity;

        if (damagePerHit == 0)
        {
            // set damage to three if we've got nothing
            damagePerHit = 3;
        }

        if (distance == 0)
        {
            distance = 20f;
        }

        // setup timing
        timeSinceLastShot = delayBetweenRounds;

        paintballMode = FindObjectOfType<PainballMode>();
    }

    void Update()
    {
        // simple handler for shooting
        Fire();
    }

    public void Fire(bool fromUI = false)
    {
        // Time accumulates on every call, even with no trigger press, so the next press is
        // measured against the real elapsed time.
        timeSinceLastShot += Time.deltaTime;
        // Automatic guns keep firing while Shoot or the on-screen button is held. Semi-automatic
        // ones fire only on a fresh press or a UI call.
        bool shouldFireBetweenShots = ((Input.GetButton("Shoot") && isFullyAutomatic) || (isHoldingDownFireButton && isFullyAutomatic));

        if (Input.GetButtonDown("Shoot") || shouldFireBetweenShots || fromUI)
        {
            if (currentCapacity > 0 || isMelee)
            {
                // Example: with delayBetweenRounds 0.2 and 0.15 s elapsed, the shot is dropped and
                // the timer keeps counting. At 0.21 s it fires and the timer resets to 0.
                if (timeSinceLastShot < delayBetweenRounds)
                {
                    // ignore trigger button spammers
                    // should sync with sound effects
                    return;
                }

                timeSinceLastShot = 0f;

                if (shotSound != null)
                {
                    AudioSource.PlayClipAtPoint(shotSound, transform.position);
                }

                if (!isMelee)
                {
                    // Melee weapons never consume rounds, which is also why the capacity check
                    // above lets them fire at zero.
                    currentCapacity -= roundsPerShot;

                    try
                    {
                        if (Settings.instance.paintballModeOn)
                        {
                            // set a paintball on the wall
                            if (paintballMode != null)
                            {

                                paintballMode.Paint();
                            }
                        }
                    }
                    catch
                    {
                        // oh, well
                    }

                }

                if (isMelee)
                {
                    try
                    {
                        FindObjectOfType<MoveArm>().Swing();
                    }
                    catch
                    {
                        // ¯\_(ツ)_/¯
                    }

                }

                // fire weapon
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Settings.instance.retical.transform.position), out hit, distance))
                {
                    // hit something
                    if (hit.collider.tag == "Zombie")
                    {
                        // damage it
                        Zombie zombie = hit.collider.GetComponent<Zombie>();
                        zombie.GetShot(damagePerHit, isMelee);
                    }
                }
                // update round count
                Settings.instance.SetRoundCount(currentCapacity, magazineCapacity);

                // fire between rounds
                Invoke("SoundBetweenRounds", .25f);
            }
            else
            {
                // make an empty gun sound
                if (Input.GetButtonDown("Shoot") || fromUI)
                {
                    // The empty click plays only on a fresh press or a UI call, not on every frame
                    // that an automatic trigger is held with no rounds.
                    if (emptySound != null)
                    {
                        AudioSource.PlayClipAtPoint(emptySound, transform.position);
                    }
                }
            }
        }
    }

    // fire between rounds when you need it
    void SoundBetweenRounds()
    {
        if (soundBetweenRounds != null)
        {
            AudioSource.PlayClipAtPoint(soundBetweenRounds, transform.position);
        }
    }

}
