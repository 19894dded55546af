using UnityEngine;
using UnityEngine.SceneManagement;

public class ChestScript : MonoBehaviour
{
    private Checkin PlayerScript;
    private StopWatch StopWatchScript;
    // Start is called before the first frame update
    void Start()
    {
        // Both lookups are by object name, so renaming PlayerModel or TimeText in the scene breaks
        // the chest.
        PlayerScript = GameObject.Find("PlayerModel").GetComponent<Checkin>();
        StopWatchScript = GameObject.Find("TimeText").GetComponent<StopWatch>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Only the diver's touch counts, and without the key it does nothing. With the key, the
        // timer freezes before the scene change.
        if (col.gameObject.name == "PlayerModel" && PlayerScript.HasGotKey)
        {
            StopWatchScript.StopWatchDeactivate();
            SceneManager.LoadScene("VictoryScene");
        }
    }
}
