using UnityEngine;
public class InBetweenCamera : MonoBehaviour
{
    public Transform follow;
    private Camera cam;

    void Start()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        // Size follows screen height, so 40 pixels show as one world unit at any resolution.
        cam.orthographicSize = Screen.height / 2.0f / 40; //Keeps the game scene to the size you set.

        // The camera eases 10% toward the target each frame, stays 0.3 units above it and 10 back
        // on Z.
        if (follow) { transform.position = Vector3.Lerp(transform.position, follow.position + new Vector3(0, 0.3f, -10), 0.1f); } //If the camera is following anything, dont look up or down with it.
    }
} // Camera follow script.
