using UnityEngine;

public class MenuMouseSalir : MonoBehaviour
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

        // Highlights only the fourth MeshRenderer under DiscoContenedor; there must be at least
        // four.
        MeshRenderer[] discos = GameObject.Find("DiscoContenedor").GetComponentsInChildren<MeshRenderer>();

        discos[3].enabled = true;

        for (int i = 0; i < discos.Length; i++)
        {
            if (i != 3) discos[i].enabled = false;
        }
    }

    private void OnMouseExit()
    {
        
    }
}
