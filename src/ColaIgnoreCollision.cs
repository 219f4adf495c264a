/*
 * Lets this object's 2D collider pass through the two characters and the goal pieces, while
 * everything else still collides with it. In Awake it turns off physics contact between its own
 * collider and Jugador, Enemigo, both goals P1 and P2 under Porterias, each goal's cocos child and
 * that child's four cokito children.
 */
using UnityEngine;

public class ColaIgnoreCollision : MonoBehaviour
{
    void Awake()
    {
        // GameObject.Find only returns active objects, matched by name. If any of these is renamed
        // or inactive when Awake runs, the lookup gives null, the chained GetComponent throws, and
        // the lines after it are skipped.
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Jugador").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Enemigo").GetComponent<Collider2D>());
        // Transform.Find walks child names below Porterias and also reaches inactive children, so
        // only Porterias itself has to be active.
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P2").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P2").Find("cocos").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P2").Find("cocos").Find("cokito").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P2").Find("cocos").Find("cokito (1)").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P2").Find("cocos").Find("cokito (2)").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P2").Find("cocos").Find("cokito (3)").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P1").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P1").Find("cocos").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P1").Find("cocos").Find("cokito").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P1").Find("cocos").Find("cokito (1)").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P1").Find("cocos").Find("cokito (2)").GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.Find("Porterias").transform.Find("P1").Find("cocos").Find("cokito (3)").GetComponent<Collider2D>());
    }

    void Update()
    {
        
    }
}
