/*
 * Trigger pickup: when a Player-tagged object enters, it is healed if it has a HeroController, and
 * the pack is destroyed either way.
 */
using UnityEngine;

public class PickUpHealthPack : MonoBehaviour 
{
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            try
            {
                col.gameObject.GetComponent<HeroController>().Heal();
            }
            catch
            {
                // no controller - not a worry
            }
            finally
            {
                Destroy(gameObject);
            }
        }
    }
}
