/*
 * Spawns one of eight quote prefabs, chosen at random, at the spawn location when the scene
 * starts.
 */
using UnityEngine;

public class quoteselect : MonoBehaviour {

    public int quoteSpawn;

    public GameObject quote;
    public GameObject quote1;
    public GameObject quote2;
    public GameObject quote3;
    public GameObject quote4;
    public GameObject quote5;
    public GameObject quote6;
    public GameObject quote7;

    public Transform spawnLocation;

    public GameObject[] quotes;

	// Use this for initialization
	void Start () {
        // Rebuilt here from the eight single fields, replacing whatever the Inspector held in
        // quotes.
        quotes = new GameObject[8];
        quotes[0] = quote;
        quotes[1] = quote1;
        quotes[2] = quote2;
        quotes[3] = quote3;
        quotes[4] = quote4;
        quotes[5] = quote5;
        quotes[6] = quote6;
        quotes[7] = quote7;
        // The index runs from 0 to 7, because the int overload excludes Length.
        quoteSpawn = Random.Range(0, quotes.Length);
        Instantiate(quotes[quoteSpawn], spawnLocation.position, spawnLocation.rotation);

	}
	
}
