/*
 * Every three seconds or so, re-rolls the object's tag: "Player" with about a 20% chance,
 * otherwise "NoSound". Touching a "Player2" trigger turns the collider off for ten seconds.
 */
using UnityEngine;
using System.Collections;
using System;

public class CadutaCasualeAI : MonoBehaviour {
	
	double TagCasuale;
	bool cambiotag;
	
	IEnumerator RandomCasuale()
	{
		yield return new WaitForSeconds(3);
		// Clearing the flag lets Update start the next roll, so only one roll waits at a time.
		cambiotag=false;//svegliati
		TagCasuale=UnityEngine.Random.value;
		if(TagCasuale>=0 && TagCasuale<=0.2f)
		{
			gameObject.tag="Player";
		}
		else
		{
			gameObject.tag="NoSound";
		}
	}
	
	IEnumerator ReEnable()
	{
		yield return new WaitForSeconds(10);
		collider.enabled=true;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(cambiotag==false)
		{
			StartCoroutine(RandomCasuale());
			cambiotag=true;
		}
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player2")
		{
			collider.enabled=false;
			StartCoroutine(ReEnable());
		}
	}
}
