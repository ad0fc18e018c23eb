using UnityEngine;
using UnityEngine.SceneManagement;



public class DunesCato : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     /// <summary>
     /// A Player-tagged body colliding loads the scene, and the path must match a Build Settings
     /// entry.
     /// </summary>
     private void OnCollisionEnter2D(Collision2D collide) {
        if (collide.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Scenes/CatoForest");
        }
        
    }
}
