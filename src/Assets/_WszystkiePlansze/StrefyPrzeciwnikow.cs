/*
 * Marks a zone clear when none of its armies is both active and alive, and can switch on extra
 * armies from index 2 onward.
 */
using UnityEngine;

public class StrefyPrzeciwnikow : MonoBehaviour
{
    public NeutralArmii[] armieWStrefie;

    public bool clear;

    bool sprawdzanie;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        sprawdzanie = false;
        for (int i = 0; i < armieWStrefie.Length; i++)
        {
            if(armieWStrefie[i].gameObject.activeSelf && armieWStrefie[i].zyje)
            {
                sprawdzanie = true;
            }
        }
        // clear is only ever set to true here.
        if(sprawdzanie == false)
        {
            clear = true;
        }
    }

    public void upgrade(int numerek)
    {
        // Activates entries 2 through numerek + 1; numerek 2 turns on entries 2 and 3, and numerek
        // 0 or less turns on none.
        for(int i = numerek + 2, ii = 2; ii < i; ii++)
        {
            armieWStrefie[ii].gameObject.SetActive(true);

            Debug.Log("Ulepszono");
        }
    }
}
