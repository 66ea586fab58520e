using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    public bool exist;

    // Start is called before the first frame update
    void Start()
    {
        // exist belongs to this instance, so only a copy whose own flag is already set destroys
        // itself.
        if (!exist)
        {
            exist = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            Debug.Log("Die Die Die");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
