using UnityEngine;

public class cameraAspect : MonoBehaviour
{

    public Camera mainCamera;

    // Start is called before the first frame update
    void Start()
    {
        // Frame rate is capped at 30 for every scene.
        Application.targetFrameRate = 30;
    }
}
