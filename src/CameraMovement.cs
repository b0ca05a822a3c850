using UnityEngine;

/*
 *  Manages the camera movement and the size of the camera
 */

public class CameraMovement : MonoBehaviour
{

    public Transform follow; 
    private Camera cam;

    // Use this for initialization
    void Start()
    {
        cam = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // This gives 100 pixels per world unit: a 1080 pixel high screen gives a size of 5.4.
        cam.orthographicSize = Screen.height / 100f / 2f;

        if (follow)
        {
            // Each frame closes 10% of the gap to a point 0.08 above the target, so the follow is
            // smoother but depends on frame rate; the z of -10 keeps the camera in front of the scene.
            transform.position = Vector3.Lerp(transform.position, follow.position + new Vector3(0, 0.08f, -10), 0.1f);
        }
    }
}
