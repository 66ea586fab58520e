using UnityEngine;
using UnityEngine.UI;

public class HiSara : MonoBehaviour
{
    public MenadzerGracza kto;
    public MainUnit Sara;
    public Button ja;
    // Start is called before the first frame update
    void Start()
    {
        ja.onClick.AddListener(GoOn);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hands play to the bot. It enables the AI unit, hides the intro, maxes the speed slider and
    /// waits 0.5 s before the first move.
    /// </summary>
    public void GoOn()
    {
        Sara.gameObject.SetActive(true);
        kto.manadzerTury.wprowadzenie.SetActive(false);
        kto.manadzerTury.movMan.menu.predkosc.value = kto.manadzerTury.movMan.menu.predkosc.maxValue;
        kto.Bot = true;
        Sara.spij = 0.5f;
    }
}
