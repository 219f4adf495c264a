using UnityEngine;

public class MenuMouseJugar : MonoBehaviour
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

        // Highlights only the first MeshRenderer under DiscoContenedor.
        MeshRenderer[] discos = GameObject.Find("DiscoContenedor").GetComponentsInChildren<MeshRenderer>();

        discos[0].enabled = true;

        for (int i = 0; i < discos.Length; i++)
        {
            if (i != 0) discos[i].enabled = false;
        }
    }

    private void OnMouseExit()
    {
        
    }
}
