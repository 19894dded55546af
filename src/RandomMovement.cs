/*
 * Moves a wandering enemy with a random impulse about once per real-time second and takes 3 health
 * from the diver on contact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomMovement : MonoBehaviour
{
    public int speed;
    public Renderer rd;
    public int bound1;
    public int bound2;
    public int bound3;
    public int bound4;
    public Rigidbody2D rb;
    public Transform tf;
    void Start()
    {
        StartCoroutine(loopingScript());
    }

    private void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        tf = gameObject.GetComponent<Transform>();
    }
    void Update()
    {
        
    }

    public void movementScript()
    {

        // Each axis multiplier runs from -5 to 4, since the upper bound is excluded; speed 2 gives
        // impulses from -10 to 8.
        rb.AddForce(new Vector2(speed * Random.Range(-5,5), speed * Random.Range(-5,5)), ForceMode2D.Impulse);
        // Zeroing the Euler angles after each push keeps the body upright.
        tf.eulerAngles = new Vector3(0, 0, 0);

    }
    IEnumerator loopingScript()
    {

        for (int k = 0; k < 10000; k++)
        {
            movementScript();
            yield return new WaitForSecondsRealtime(1);

        }

    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "PlayerModel") 
        {
            GameObject.Find("PlayerModel").GetComponent<Checkin>().health -= 3 ;
        }

    }
}
