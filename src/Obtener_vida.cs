using UnityEngine;

/// <summary>
/// Reads the sibling vida's health each frame and logs it, so a vida component is required on this
/// object.
/// </summary>
public class Obtener_vida : MonoBehaviour
{
    public float Mano;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
       vida vidaObjeto = GetComponent<vida>();
       Mano=vidaObjeto.Corazon;// obtenemos la vida
       Debug.Log(" El Valor de la variable Corazón es: "+ Mano);
    }
}
