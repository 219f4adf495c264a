/*
 * In the scene named Level_4_Scene, turns off contact on Awake between this collider and one
 * background collider found by a fixed path of child names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DiscoCloneIgnoreCollision : MonoBehaviour
{
    private void Awake()
    {
        if (SceneManager.GetActiveScene().name == "Level_4_Scene")
        {
            // Transform.Find returns null for a missing name, so renaming any step in this path
            // makes the chain throw.
            Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject
            .Find("locaciones").transform
            .Find("locaciones (1)").Find("2").Find("texts2").Find("fondo17").gameObject.GetComponent<Collider2D>());
        }
    }

    private void Update()
    {
        
    }
}
