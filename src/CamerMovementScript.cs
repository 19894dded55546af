using UnityEngine;

public class CamerMovementScript : MonoBehaviour
{
    public Transform meTf;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Follows PlayerModel each frame. The z of -10 keeps the camera in front of the sprites,
        // which sit at z 0 or higher.
        meTf.position = GameObject.Find("PlayerModel").GetComponent<Transform>().position + new Vector3(0, 0, -10);
        
    }
}
