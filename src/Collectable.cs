/*
 * When an object with a Player component enters its trigger, it adds a coin, plays the coin sound
 * and spawns the optional effect. It then deactivates itself, so it is collected once.
 */
using UnityEngine;

public class Collectable : MonoBehaviour 
{
	public GameObject effect;
	public int score = 1;
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.GetComponent<Player>()==null)
			return;
		GameController.Instance.AddCoin();
		GameController.sfx["CoinCollected"].Play();
		if(effect!=null)
			Instantiate(effect,transform.position,transform.rotation);
		if(gameObject.name.Equals("Coint"))
			GetComponent<CircleCollider2D>().enabled = false;
		gameObject.SetActive(false);
	}
    void OnBecameInvisible()
    {
    
    }
    void OnBecameVisible()
    {
     
    }
    public void Destroy()
	{
		Destroy(gameObject);
	}
}
