using UnityEngine;

/// <summary>
/// Carries only a player number and has no per-frame logic.
/// </summary>
public class Wizja : MonoBehaviour
{
    public int numerGracza;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
