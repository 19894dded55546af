using UnityEngine;
using UnityEngine.SceneManagement;

public class HowToPlayGameTeacherSendTo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void onButtonPress()
    {
        // Needs "TutorialScene" in the build settings.
        SceneManager.LoadScene("TutorialScene");
    }

    
}
