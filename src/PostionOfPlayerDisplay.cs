using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour; attaching it has no effect.
/// </summary>
public class PostionOfPlayerDisplay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
