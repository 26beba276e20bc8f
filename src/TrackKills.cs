using UnityEngine;

// add this script to zombie objects to have them count toward objectives
// add methods to DirectorTwo to connect your own systems
public class TrackKills : MonoBehaviour
{
    public DirectorTwo director;

    void Start()
    {
        if (director == null)
        {
            // With nothing assigned in the inspector, falls back to the first DirectorTwo found in
            // the scene.
            director = FindObjectOfType<DirectorTwo>();
        }
    }

    /// <summary>
    /// Each time this object is destroyed, the director's kill count goes up by one.
    /// </summary>
    void OnDestroy()
    {
        // send message is basically a bad delegate
        if (director != null)
            director.SendMessage("IncrementCurrentKillCount");
    }
}
