/*
 * Drives a puffer fish: a coroutine started in Start gives it a random impulse about once per
 * real-time second and flips its sprite to face the push. A touch with the diver costs the diver 3
 * power.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PufferFishMovement : MonoBehaviour
{
    public Sprite PrimarySprite;
    public Sprite SecondarySprite;
    public int speed;
    Renderer rd;
    public int bound1;
    public int bound2;
    public int bound3;
    public int bound4;
    Rigidbody2D rb;
    Transform tf;
    void Start()
    {
        StartCoroutine(loopingScript());
    }

    /// <summary>
    /// Awake caches the components before Start launches the coroutine that uses them.
    /// </summary>
    private void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        tf = gameObject.GetComponent<Transform>();
        rd = gameObject.GetComponent<Renderer>();
    }
    void Update()
    {
        
    }

    public void movementScript()
    {

        // Random.Range excludes its upper bound, so this yields -2 to 1. Zero becomes 1, leaving
        // -2, -1 or 1; with speed 4, a -2 gives a leftward impulse of 8.
        int horizontalFactor = Random.Range(-2, 2);
        if (horizontalFactor == 0)
        {
            horizontalFactor = 1;
        }
        if (horizontalFactor < 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = SecondarySprite;
        }
        if (horizontalFactor > 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = PrimarySprite;
        }


        rb.AddForce(new Vector2(speed * horizontalFactor, speed * Random.Range(-2, 2)), ForceMode2D.Impulse);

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
            GameObject.Find("PlayerModel").GetComponent<Checkin>().power -= 3 ;
        }

    }
}
