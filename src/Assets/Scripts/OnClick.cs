using UnityEngine;

public class OnClick : MonoBehaviour
{
    public bool brakStraznika;
    public NeutralArmii mojStraznik;
    public GameObject co;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseDown()
    {
        // Without a guard, the object appears on any click. Otherwise it appears only once
        // mojStraznik is dead, and then mojStraznik must be assigned.
        if (brakStraznika)
            co.gameObject.SetActive(true);
        else if (!mojStraznik.zyje)
            co.gameObject.SetActive(true);
    }
}
