using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    private Transform player;
    public float offsetX;
    public float offsetY; 
    public float offsetZ;
    private Vector3 playerPosition;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Tracks the player's x with no smoothing; y and z come only from the offsets, so the
        // player's height is ignored.
        playerPosition.x = player.position.x + offsetX;
        playerPosition.y = offsetY;
        playerPosition.z = offsetZ;
        transform.position = playerPosition;
    }
}
