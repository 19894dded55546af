using UnityEngine;
using UnityEngine.SceneManagement;

public class BackBackBackBack : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BackBackBackBackBack()
    {
        // Loads the scene by name, so "SampleScene" must be listed in the build settings.
        SceneManager.LoadScene("SampleScene");
    }
}
