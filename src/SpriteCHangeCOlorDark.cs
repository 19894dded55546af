using UnityEngine;

public class SpriteCHangeCOlorDark : MonoBehaviour
{

    public SpriteRenderer myRenderer;

    // Start is called before the first frame update
    void Start()
    {
        myRenderer = GetComponent<SpriteRenderer>();
        // A 0.6 grey tint darkens the sprite while keeping it fully opaque.
        myRenderer.color= new Color(.6f, .6f, .6f, 1);
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
