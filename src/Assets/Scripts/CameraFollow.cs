/*
 * Each physics step, eases this camera's x toward the object tagged Player plus xOffset and pins y
 * to yOffset. When bounds is set, it then clamps the result into the box from minPos to maxPos.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraFollow : MonoBehaviour
{
    Vector2 velocity;

    public float smoothTimeX;
    public float smoothTimeY;

    public GameObject player;

    public bool bounds;
    public Vector3 minPos;
    public Vector3 maxPos;
    public float xOffset = 5f; // horizontal offset value
    public float yOffset = -1.3f; // vertical offset value to camera

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player"); 
    }

    void FixedUpdate()
    {
        // velocity.x holds SmoothDamp's running speed between steps; for example, player x 10 with
        // xOffset 5 gives a target x of 15.
        float posX = Mathf.SmoothDamp(transform.position.x, player.transform.position.x + xOffset, ref velocity.x, smoothTimeX);

        transform.position = new Vector3(posX, yOffset, transform.position.z);

        if(bounds)
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, minPos.x, maxPos.x), Mathf.Clamp(transform.position.y, minPos.y, maxPos.y), Mathf.Clamp(transform.position.z, minPos.z, maxPos.z));
        }
    }
}
