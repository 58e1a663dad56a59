using UnityEngine;

public class CameraScript : MonoBehaviour
{
    // Start is called before the first frame update
    Vector3 pz;
    Vector3 StartPos;
    public float modifier = -18;

    void Start()
    {
        StartPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //Gets position of mouse cursor
        var point = Camera.main.ScreenToViewportPoint(Input.mousePosition); 
        // Viewport coordinates run from 0 to 1. With modifier -18 the camera moves up to 18 units
        // from its start position, in the opposite direction to the cursor.
        point.z = 0; 
        gameObject.transform.position = point;

        //Camera moves according to camera position speed is based on a modifier in the backend
        transform.position = new Vector3(StartPos.x + point.x * modifier, StartPos.y + point.y * modifier, 0);
    }
}
