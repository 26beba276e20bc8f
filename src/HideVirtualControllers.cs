using UnityEngine;

public class HideVirtualControllers : MonoBehaviour {

    public CanvasGroup[] itemsToFade;

    void Start() {

        // hide the stuff we aren't using
        if (!Application.isMobilePlatform)
        {
            // Off mobile, the controls become invisible and are moved far off-screen, but stay
            // active.
            foreach (var item in itemsToFade)
            {
                item.alpha = 0f;
                item.transform.position = new Vector3(-1000, -1000, -1000);
            }
        }

    }

    // Update is called once per frame
    void Update () {
	
	}
}
