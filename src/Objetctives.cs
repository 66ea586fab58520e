/*
 * Holds the victory screen, texts and win and loss colours; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objetctives : MonoBehaviour
{
    public GameObject ekranZwyciestwa;
    public Text textWin;
    public Text objectiveText;
    public Color kolorZwyciestwa;
    public Color kolorPrzegranej;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
