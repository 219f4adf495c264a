using UnityEngine;

public class olaAguaControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the object named P2 triggers the hit; passes 1000 to HitVidaLian.
        if(other.name == "P2")
        {

            vida.Instance.HitVidaLian(1000);
        }

    }
}
