using UnityEngine;

public class KeyCollision : MonoBehaviour
{

    public Transform meTf;
    private Checkin PlayerScript;
    
    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes its max, giving x from -19 to 18 and y from -199 to
        // -151. That places the key deep inside the area where animals spawn.
        meTf.position = new Vector3(Random.Range(-19, 19), Random.Range(-199, - 150), -5);

        PlayerScript = GameObject.Find("PlayerModel").GetComponent<Checkin>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "PlayerModel")
        {
            // The flag is set before Destroy, so the chest sees the key even though this object is
            // gone.
            PlayerScript.HasGotKey = true;
            Destroy(gameObject);
        }
    }
}
