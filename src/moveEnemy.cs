using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test input: key 1 removes 175 (plus deltaTime), emptying the 175-high HealthBar in one press.
/// </summary>
public class moveEnemy : MonoBehaviour
{
    
    [Header("Parameters")]
    [SerializeField] private float Life2 = 175f;
    
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            Life2 -= 175f + Time.deltaTime;
            HealthBar.Health = Life2;
        }
       
    }
     void OnCollisionEnter2D(Collision2D other)
        {
    }
}
