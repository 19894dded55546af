/*
 * Each frame it shows the diver's power as one bar per point, so power 2 reads "Speed  ||", and
 * loads the loss scene once power reaches zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SpeedTextChanger : MonoBehaviour
{

    public Text SpeedText;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        string temp = "Speed  ";

        for (int i = 0; i < GameObject.Find("PlayerModel").GetComponent<Checkin>().power; i++)
        {
            temp += "|";
        }

        SpeedText.text = temp;

        if (GameObject.Find("PlayerModel").GetComponent<Checkin>().power <= 0)
        {
            SceneManager.LoadScene("LossScene");
        }

    }
}
