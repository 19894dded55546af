/*
 * Holds the diver's state and steers it: each frame it clears rotation and pushes the Rigidbody2D
 * with arrow-key forces scaled by power. Enemy contacts lower health and power, the key pickup
 * sets HasGotKey and the chest reads it.
 */
using UnityEngine;

public class Checkin : MonoBehaviour
{
    public Transform tf;
    public Transform hearts;
    public Renderer heartsColor;
    public bool HasGotKey;
    public int health;
    public Rigidbody2D rb;
    public int power;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        tf.eulerAngles = new Vector3(0, 0, 0);

        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Force is 13 per power point for each frame a key is held, so power 5 pushes with 65.
            rb.AddForce(new Vector2(0, 13 * power));
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            rb.AddForce(new Vector2(0, -13 * power));
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            rb.AddForce(new Vector2(-13 * power, 0));
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            rb.AddForce(new Vector2(13 * power, 0));
        }

    }


    private void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log(col.gameObject.name);

    }

}
