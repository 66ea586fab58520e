using UnityEngine;


/// <summary>
/// służy do wykrywania terenu
//także wykrywa miejsca kolizji czyli gdzie są rzeki
/// </summary>
public class Kolizja : MonoBehaviour
{
    /// <summary>
    /// Only holds the collider. Start and Update do nothing.
    /// </summary>
    public BoxCollider2D pudełko;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
