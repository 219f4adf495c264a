using UnityEngine;

public class MenuMouseCreditos : MonoBehaviour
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

        // Highlights only the third MeshRenderer under DiscoContenedor; there must be at least
        // three.
        MeshRenderer[] discos = GameObject.Find("DiscoContenedor").GetComponentsInChildren<MeshRenderer>();

        discos[2].enabled = true;

        for (int i = 0; i < discos.Length; i++)
        {
            if (i != 2) discos[i].enabled = false;
        }
    }

    private void OnMouseExit()
    {
        
    }
}
