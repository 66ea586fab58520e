using UnityEngine;

/// <summary>
/// One step of EcoUnit.buildOrder. The budynek or upgrade flag decides what numer indexes.
/// </summary>
public class BuildElement : MonoBehaviour
{
    public bool budynek;
    public bool upgrade;
    public bool komenda;
    public int numer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
