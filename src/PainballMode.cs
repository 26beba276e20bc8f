using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// unlockable
public class PainballMode : MonoBehaviour
{
    public GameObject decalHitWall; // an image that we put on the wall
    public float maxDistance = 1000; // max length we'll check for paint
    public float floatInFrontOfWall = 0.0001f; // float above the wall
    public AudioClip purchaseSound;
    public Button purchaseButton;
    public int cost = 10;

    /// <summary>
    /// Kept in creation order, so culling always removes the oldest decals first.
    /// </summary>
    List<GameObject> paintballs = new List<GameObject>(); // limit to the last 20 to help w/perf

    public void Paint()
    {
        // fire a ray in front of the player
        RaycastHit hit;
        // Aims through the same reticle as Gun but uses its own range, so paint can land past a
        // gun's distance.
        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Settings.instance.retical.transform.position), out hit, maxDistance))
        {
            return;
        }

        // Only surfaces tagged Paintable take paint.
        if (hit.transform.tag != "Paintable")
        {
            return;
        }

        // put a deeel on it oooh yeeeeah
        if (decalHitWall != null)
        {
            // need to track the decall so we can get rid of 'em

            // put the decal on the wall and float it a little bit so it doesn't flicker like crazy
            var paintball = Instantiate(decalHitWall, hit.point + (hit.normal * floatInFrontOfWall), Quaternion.LookRotation(hit.normal)) as GameObject;

            // randomize the color
            paintball.GetComponentInChildren<SpriteRenderer>().color = new Color(Random.value, Random.value, Random.value, 1f);

            // Every decal must be added here, or culling never removes it.
            paintballs.Add(paintball);

            CullPaintObjects();
        }
    }

    /// <summary>
    /// A one-off unlock. It sets the global flag that Gun checks on each shot and disables the
    /// Button component.
    /// </summary>
    public void TurnOnThePaint()
    {
        if (Settings.instance.coins >= cost)
        {
            Settings.instance.coins -= cost;
            Settings.instance.paintballModeOn = true;

            // disable button and change text
            purchaseButton.GetComponentInChildren<Text>().text = "Enabled";
            purchaseButton.enabled = false;

            // play sound
            if (purchaseSound != null)
            {
                AudioSource.PlayClipAtPoint(purchaseSound, transform.position);
            }

            // track it with analytics
            try
            {
                AnalyticsHelper.EnablePaintballMode();
            }
            catch
            {
                // oh well =)
            }

        }
    }

    public void CullPaintObjects()
    {
        // delete all but the last 20
        if (paintballs.Count() > 20)
        {
            // Paint culls after every add, so with 21 decals only the oldest one is destroyed.
            var cullThese = paintballs.Take(paintballs.Count() - 20);

            foreach (var p in cullThese)
            {
                paintballs.Remove(p);
                Destroy(p);
            }
        }
    }
}
