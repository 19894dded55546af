using UnityEngine;
using UnityEngine.SceneManagement;

public class MainGameButtonPressedTakeToGameScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void onButtonPress()
    {
        // Restarting loads the scene fresh, which regenerates the map, the animals and the key.
        SceneManager.LoadScene("SampleScene");
    }
}
