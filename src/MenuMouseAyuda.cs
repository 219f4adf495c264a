using UnityEngine;

public class MenuMouseAyuda : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseEnter()
    {
        GetComponent<AudioSource>().Play();

        // Highlights only the second MeshRenderer under DiscoContenedor; the array order follows
        // the hierarchy order.
        MeshRenderer[] discos = GameObject.Find("DiscoContenedor").GetComponentsInChildren<MeshRenderer>();

        discos[1].enabled = true;

        for (int i = 0; i < discos.Length; i++)
        {
            if (i != 1) discos[i].enabled = false;
        }
    }

    private void OnMouseExit()
    {
        
    }
}
