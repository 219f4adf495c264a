using UnityEngine;

public class CompareVelocity : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        // Each axis is compared on its own, so a velocity of (0.8, 0.8) counts as fixed even
        // though its magnitude is about 1.13.
        if (Mathf.Abs(GetComponent<Enemigo>().GetDiscoRB().velocity.x) >= 1f ||
            Mathf.Abs(GetComponent<Enemigo>().GetDiscoRB().velocity.y) >= 1f)
        {
            Debug.Log("Te mueves");
        }
        else
        {
            Debug.Log("Estas fijo");
        }
    }
}
