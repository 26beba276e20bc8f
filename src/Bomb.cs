/*
 * A pickup that destroys itself after 30 seconds. If the Player touches it first, it plays its
 * sound and sets every Zombie's health to zero.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public AudioClip boom;

    void Start ()
    {
        Invoke("KillSelf", 30f);
    }

    void KillSelf ()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            try
            {
                if (boom != null)
                    AudioSource.PlayClipAtPoint(boom, transform.position);

                Zombie [] zombies = FindObjectsOfType<Zombie> ();
                foreach (Zombie zombie in zombies)
                    zombie.healthPoints = 0;
            }
            catch
            {
                // do nothing
            }
            finally
            {
                // Placed in finally so the bomb is removed even if the blast step throws.
                Destroy (gameObject);
            }
        }
    }

}
