using UnityEngine;
using UnityEngine.UI;


public class StopWatch : MonoBehaviour
{
    bool stopWatchActive = true;
    private float currentTime;
    public Text currentStopWatch;

    // Start is called before the first frame update
    void Start()
    {
        currentTime = 0; 
    }

    // Update is called once per frame
    void Update()
    {
        // Once deactivated, the display keeps showing the frozen time.
        if (stopWatchActive)
        {
            currentTime = currentTime + Time.deltaTime;
        }

        System.TimeSpan t = System.TimeSpan.FromSeconds(currentTime);
        // There is no zero padding: 75.005 s shows "1:15:5". Minutes only covers 0 to 59, so hours
        // drop out.
        currentStopWatch.text = t.Minutes.ToString() + ":" + t.Seconds.ToString() + ":" + t.Milliseconds.ToString(); 
    }

    public void  StopWatchDeactivate()
    {
        stopWatchActive = false;
    }
}
