using UnityEngine;

/// <summary>
/// Reveals the co object once, when the dialog has been destroyed and player 0 can pay zaIle wood.
/// </summary>
public class BudowaniePrzygody : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public GameObject co;
    public int zaIle;
    public bool poDialogu;
    public Dialog dialog;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        // Showing co makes the activeSelf check fail from then on, so the wood is charged only
        // once.
        if(poDialogu && dialog == null && !co.gameObject.activeSelf && manadzerTury.gracze[0].drewno >= zaIle)
        {
            co.gameObject.SetActive(true);
            manadzerTury.gracze[0].drewno -= zaIle;
        }
    }
}
