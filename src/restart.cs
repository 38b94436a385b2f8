using UnityEngine;
using UnityEngine.SceneManagement;

public class restart: MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (Input.GetKeyDown(KeyCode.R))
        {
            // Reloading the active scene resets all state.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
	}
}
