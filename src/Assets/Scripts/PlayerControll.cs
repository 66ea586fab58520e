/*
 * Moves the object toward the last left-clicked world point at speed units per second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class PlayerControll : MonoBehaviour
{
    public Vector3 target;
    public float speed;

    
    void Start()
    {
        target = transform.position;
    }

    
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            target = Camera.main.ScreenToWorldPoint(Input.mousePosition);           
        }
        
        // Keeps the target on the z = 0 plane so the object never drifts in depth.
        target.z = 0;
        transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
    }
}
