/*
 * Wall that opens while the Player1 object's light is green: its box collider is switched off and
 * the open material shown; otherwise it blocks and shows the closed material.
 */
using UnityEngine;
 
public class sc_greenwall : MonoBehaviour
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
		if(player.lt.color == Color.green)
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
