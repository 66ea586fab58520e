/*
 * Keeps the map camera free to move and, on the 1 key, centres it on the first battlefield at z
 * -10, in front of the 2D scene.
 */
using UnityEngine;

public class Przenies : MonoBehaviour
{
    public GameObject[] polaBitwy;
    public MovementManager movMan;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!movMan)
        {
            // The manager's free flag is set only once, when it is first found.
            movMan = FindObjectOfType<MovementManager>();
            movMan.free = true;
        }
        if (!movMan.Kamera.GetComponent<KameraControl>().free)
        {
            movMan.Kamera.GetComponent<KameraControl>().free = true;
        }
        if (Input.GetKeyDown(KeyCode.Alpha1)){
            movMan.Kamera.gameObject.transform.position = new Vector3(polaBitwy[0].gameObject.transform.position.x, polaBitwy[0].gameObject.transform.position.y, -10);
        }
    }
}
