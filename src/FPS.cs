using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
    public float updateInterval = 0.5F;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private Text text;

    // Use this for initialization
    void Start()
    {
        timeleft = updateInterval;
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // A paused frame (timeScale 0) takes no time and is not counted.
        if (Time.deltaTime == 0)
            return;

        timeleft -= Time.deltaTime;
        // timeScale / deltaTime is this frame's rate. With frames of 0.02 s at timeScale 1, each
        // adds 50, so accum / frames shows 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // With an interval of 0.5, the label refreshes about twice a second and then the sums
        // reset.
        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            text.text = System.String.Format("{0:F2} FPS", fps);
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
}
