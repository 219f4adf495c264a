/*
 * Bundles four float bounds: Arriba, Abajo, Izquierda and Derecha. Being a struct, each assignment
 * copies all four values.
 */
using UnityEngine;
public struct Limites
{
    public Limites(float arriba, float abajo, float izquierda, float derecha)
    {
        this.Arriba = arriba;
        this.Abajo = abajo;
        this.Izquierda = izquierda;
        this.Derecha = derecha;
    }
    
    public float Arriba;
    public float Abajo;
    public float Izquierda;
    public float Derecha;
    

}
