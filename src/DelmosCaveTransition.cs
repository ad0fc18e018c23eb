/*
 * Loads the DelmosCave scene when an object tagged Player begins a 2D physics collision with this
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DelmosCaveTransition : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update() 
    {
        
    }

    void OnCollisionEnter2D(Collision2D collide)
    {
        if(collide.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Scenes/DelmosCave");
        }
    }
}
