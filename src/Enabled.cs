/*
 * On enable, it calls ActManager's FadeAndReveal, collects every Zombie in the scene, moves the
 * Player-tagged object to playerSpawnPoint, and calls Roam at once and then every second to make
 * each surviving zombie FreeRoam.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class Enabled : MonoBehaviour
{
    public Transform playerSpawnPoint;
    List<Zombie> zombies;

    private void OnEnable()
    {
        ActManager.instance.FadeAndReveal();
        zombies = FindObjectsOfType<Zombie>().ToList();
        InvokeRepeating("Roam", 0f, 1f);

        var player = GameObject.FindGameObjectWithTag("Player").transform;
        player.transform.position = playerSpawnPoint.position;
        player.transform.rotation = playerSpawnPoint.rotation;
    }

    // not perfect, but it should get the job done
    void Roam()
    {
        for (int i = 0; i < zombies.Count(); i++)
        {
            if (zombies[i] == null)
            {
                zombies.RemoveAt(i);
                // Stepping i back after RemoveAt keeps the element that shifted into slot i from
                // being skipped.
                i--;
            }
            else
            {
                zombies[i].FreeRoam(10f);
            }
        }

    }
}
