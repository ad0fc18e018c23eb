using UnityEngine;

public class CameraMovement1 : MonoBehaviour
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
        // Pins the main camera to one fixed point every frame, whatever the player does.
        Camera.main.gameObject.transform.position = new Vector3(-37.7f, 0, -10);
    }
}
