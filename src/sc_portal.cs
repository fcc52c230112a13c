/*
 * Disables the portal's capsule collider while the assigned player's light is white, and enables
 * it for any other colour.
 */
using UnityEngine;
 
public class sc_portal : MonoBehaviour
{
	public GameObject Portal;
	public GameObject Player;
 
	// Update is called once per frame
	void Update ()
	{
		colorchange player = Player.GetComponent<colorchange> ();
		if(player.lt.color == Color.white)
		{
			Portal.GetComponent<CapsuleCollider>().enabled=false;
		}
		else
		{
			Portal.GetComponent<CapsuleCollider>().enabled=true;
		}
	}
}
