/*
 * Marks which destination the bike has reached. When a collider tagged "bike" enters this trigger,
 * the point's GameObject name picks one of five shared static flags to set, and the point then
 * deactivates itself. Start clears all five flags, so each Point resets the shared state when it
 * starts.
 */
using UnityEngine;

public class Point : BasePoint
{
	public PickPoint parentPoint;
	public static bool check=false;
	void Start () {
		check =false;
		refuel = false;
		shopping = false;
		hospital = false;
		repair= false;

	}


		
	public override int GetTagging()
	{
		return base.GetTagging();
	}
	public static bool refuel;
	public static bool shopping;
	public static bool hospital;
	public static bool repair;

	void OnTriggerEnter( Collider collider)
	{
		// Names are compared exactly. A point with any other name still reacts to the bike but
		// sets no flag and stays active.
		if (collider.transform.tag=="bike")
		{
			if(transform.name=="Pick")
			{
			check=true;
			gameObject.SetActive(false);
			}
			if(transform.name=="Refuel")
			{
				refuel=true;
				gameObject.SetActive(false);
			}
			if(transform.name=="ShoppingMall_1")
			{
				shopping=true;
				gameObject.SetActive(false);
			}
			if(transform.name=="Hospital")
			{
				Debug.Log("OnTriggerEnter "+transform.name);
				hospital=true;
				gameObject.SetActive(false);
			}
			if(transform.name=="RepairShop")
			{
				repair=true;
				gameObject.SetActive(false);
			}
		}
	}
}
