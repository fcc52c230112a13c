/*
 * Wall that opens while the Player1 object's light matches that player's col1 colour, turning its
 * collider off and showing the open material; otherwise it blocks and shows the closed material.
 */
using UnityEngine;
 
public class sc_purpwall : MonoBehaviour
{
	private GameObject Player;
	public Material closed;
	public Material open;
	
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player1");
	}
	
	// Update is called once per frame
	void Update () {
		colorchange player = Player.GetComponent<colorchange> ();
		if(player.lt.color == player.col1)
		{
			GetComponent<BoxCollider>().enabled=false;
			GetComponent<MeshRenderer>().material=open;
		}
		else
		{
			GetComponent<BoxCollider>().enabled=true;
			GetComponent<MeshRenderer>().material=closed;
		}
	}
}
