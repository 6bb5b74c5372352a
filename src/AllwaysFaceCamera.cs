using UnityEngine;

public class AllwaysFaceCamera : MonoBehaviour
{
    private Transform cameraMain;
    // Start is called before the first frame update
    void Start()
    {
        // Cached once here, so a main camera set later is ignored.
        cameraMain = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(cameraMain);
    }
}
