using UnityEngine;

public class DestroyOverTime : MonoBehaviour
{
    public float czasZycia;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Seconds left. Zero or less destroys the object on its first Update.
        czasZycia -= Time.deltaTime;

        if(czasZycia <= 0f)
        {
            Destroy(this.gameObject);
        }
    }
}
