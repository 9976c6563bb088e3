/*
 * Spawns barrel copies near the spawner and tracks them so ClearAll can destroy every one. One
 * spawns on Start, and after that one spawns each time the timer passes maxTime while shouldSpawn
 * is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarrelSpawner : MonoBehaviour
{
    List<GameObject> list = new List<GameObject>();
    [SerializeField] private float maxTime;
    [SerializeField] private GameObject barrel;
    private float timer;
    public bool shouldSpawn = false;

    void Start()
    {
        SpawnBarrel();
    }

    void Update()
    {
        if (shouldSpawn)
        {
            if (timer > maxTime)
            {
                Debug.Log("Entered timer checking !");
                SpawnBarrel();
                timer = 0;
            }
            timer += Time.deltaTime;
        }
    }

    void SpawnBarrel()
    {
        GameObject barrels = Instantiate(barrel);
        // The barrel is placed two units right of the spawner, at a random height from -0.2 to 0.8
        // above it.
        barrels.transform.position = transform.position + new Vector3(2, Random.Range(-0.2f, 0.8f));
        list.Add(barrels);
    }

    public void ClearAll()
    {
        if (list.Count <= 0) return;

        foreach (GameObject item in list)
        {
            Destroy(item);
        }
        list.Clear();
    }
}
