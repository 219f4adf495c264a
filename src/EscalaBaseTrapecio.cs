using UnityEngine;

/// <summary>
/// Scales the object with its y position so it looks smaller or larger across the table.
/// </summary>
public class EscalaBaseTrapecio : MonoBehaviour
{
    public float min;
    public float max;

    public float campoinicio;
    public float campofin;

     private float m;
     private float b;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
          
        // Recomputed every frame so changes in the inspector apply right away. If max equals min
        // this divides by zero.
        m=(campoinicio - campofin)/ (max - min);
        
        // With min=0, max=10, campoinicio=1, campofin=0.5: m=0.05, b=0.5, so y=0.5 gives scale 0
        // and y=1 gives 10.
        b= (-1) * (m* max - campoinicio);

        Vector3 scale = new Vector3(1,1,1);

        scale *= FuncionDeEscala(transform.position.y);

        transform.localScale = scale;  
       
    }

    float FuncionDeEscala(float y){
        return (y-b)/m;
    }

}
