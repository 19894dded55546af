/*
 * Each frame it shows the diver's health as one bar per point, so health 3 reads "Health |||", and
 * loads the loss scene once health reaches zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HealthTextChanger : MonoBehaviour
{

    public Text HeathText;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        string temp = "Health ";

        for (int i = 0; i < GameObject.Find("PlayerModel").GetComponent<Checkin>().health; i++)
        {
            temp += "|";
        }

        HeathText.text = temp;

        if (GameObject.Find("PlayerModel").GetComponent<Checkin>().health <= 0 )
        {
            SceneManager.LoadScene("LossScene");
        }

    }
}
