using UnityEngine;

/// <summary>
/// Mission data for the start menu. numerSceny is a build index, while training missions load by
/// object name instead.
/// </summary>
public class Misja : MonoBehaviour
{
    public string opis;
    public string[] cele;

    public int numerSceny;
    public int liczbaGraczy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
