/*
 * Builds the corridor endlessly. Each time something enters this trigger, a random prefab from
 * prefablijst is placed one corridor height above the last, and the object that entered is
 * destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class spawn_prefab : MonoBehaviour {

    public List<GameObject> prefablijst = new List<GameObject>();
    public float Y = 1f;
    public float gangHoogte = 5.98f;

    void OnTriggerEnter2D(Collider2D col)
    {
        spawnPrefab();
        Destroy(col.gameObject);
    }

    void spawnPrefab()
    {
        // Y starts at 1, so the first corridor goes at 6.98, the next at 12.96, stacking at
        // gangHoogte intervals on x 0.
        Y = Y + gangHoogte;
        Vector3 coordinaat = new Vector3(0, Y);
        // The int overload excludes the maximum, so every index in the list can be picked. The
        // list must not be empty.
        int randomGang = UnityEngine.Random.Range(0, prefablijst.Count);
        
        Instantiate(prefablijst[randomGang], coordinaat, Quaternion.identity);
        


    }
}
