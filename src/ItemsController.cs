/*
 * Builds the in-game booster buttons and handles taps on them, recording the chosen booster in
 * DataGame.currentItemOnPlay. Start clears the current booster and passes the inspector list to
 * ShowList. ShowList creates one prefab per entry, sets its sprites and shows the stored amount.
 * Taps go through itemButtonHandler to handlerBuy, which looks the item up in the store and either
 * selects its booster or opens the buy popup.
 */
using UnityEngine;
using System.Collections.Generic;


public class ItemsController : MonoBehaviour {
	
	public GameObject ItemPrefab;
	public List<BoosterObj> arrAllBooters;
	/// <summary>
	/// Local positions for the spawned buttons, read by the same index as the booster list, so it
	/// needs at least as many entries.
	/// </summary>
	public Vector3[] arrPosBooster;
	public List<BoosterObj> arrBoosterTest;

	public static EventDelegate buyDelegate;
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		// Clears any booster left selected earlier, so play starts with none.
		DataGame.currentItemOnPlay = Booster.No;

		// The list set in the inspector is kept; only an unset one becomes empty.
		if(arrBoosterTest == null){
			arrBoosterTest = new List<BoosterObj>();
		}
		ShowList( arrBoosterTest);

	}
	void RefreshListItem(Booster booster)
	{
		Debug.Log(booster);
		Debug.Log("refresh list");
		// Acts only when Config.booster is ItemFive, and then marks child "item_1" with the value
		// 1.
		if(Config.booster == Booster.ItemFive) 
			setNumber("item_1",1);
	}
	void ShowList(List<BoosterObj> arrBooster) {
		for(int i =0; i < arrBooster.Count; i++) {
			GameObject item = (GameObject)Instantiate(ItemPrefab);
			item.transform.GetComponent<BoosterPrefab>().booster = arrBooster[i].type;
			item.transform.parent = this.transform;
			item.transform.localScale = new Vector3(1,1,1);
			item.transform.localPosition = arrPosBooster[i];

			// All four button states use a sprite named after the booster type, so the button
			// looks the same in every state.
			item.transform.GetComponent<UIButton>().normalSprite = (arrBooster[i].type).ToString();
			item.transform.GetComponent<UIButton>().hoverSprite =(arrBooster[i].type).ToString();
			item.transform.GetComponent<UIButton>().disabledSprite =(arrBooster[i].type).ToString();
			item.transform.GetComponent<UIButton>().pressedSprite =(arrBooster[i].type).ToString();
			// A store item counts as owned when its ID equals the hash code of the booster type.
			StoreObj.ItemObj objItem = DataGame.Instance.Store.Items.Find(obj => obj.ID == (arrBooster[i].type).GetHashCode());
			// With no store entry, the prefab keeps whatever "none"/"number" state it was built
			// with.
			if(objItem != null){
				item.transform.Find("none").gameObject.SetActive(false);
				item.transform.Find("number").gameObject.SetActive(true);
				item.transform.Find("number").GetComponent<UILabel>().text = objItem.Amount.ToString();
			}
		}
	}
	void Update () {

	}

	void setNumber(string nameItem, int number){
		// Zero shows the "none" marker; any other number shows the "number" label with the text
		// "OK", not the count.
		if(number == 0){
			gameObject.transform.FindChild(nameItem).FindChild("none").gameObject.SetActive(true);
			gameObject.transform.FindChild(nameItem).FindChild("number").gameObject.SetActive(false);
		}else{
			gameObject.transform.FindChild(nameItem).FindChild("none").gameObject.SetActive(false);
			gameObject.transform.FindChild(nameItem).FindChild("number").gameObject.SetActive(true);
			gameObject.transform.FindChild(nameItem).FindChild("number").GetComponent<UILabel>().text = "OK";
		}
	}

	public void itemButtonHandler(GameObject obj){
		//click vao item 1
		if(obj.name.CompareTo("Item_1") == 0) {
			handlerBuy(4);
		}//click vao item 2
		else if(obj.name.CompareTo("Item_2") == 0) {
			DataGame.currentItemOnPlay = Booster.ItemDestroy;
			handlerBuy(5);
		}//click vao item 3
		else if(obj.name.CompareTo("Item_3") == 0) {
			DataGame.currentItemOnPlay = Booster.ItemAddMove;
			handlerBuy(6);
		}
	}

	void handlerBuy(int idItem)
	{
		var itemObj = DataGame.Instance.Store.Items.Find((obj)=>{ return obj.ID==idItem;});
		// Not in the store means not owned, so the player is offered a purchase instead.
		if(itemObj==null){
			showBuyItemMenu();			
		}
		//co
		else{
			if(idItem == 4){
				DataGame.currentItemOnPlay = Booster.ItemSwitch;
			}else if(idItem==5){
				DataGame.currentItemOnPlay = Booster.ItemDestroy;
			}else if(idItem==6){
				DataGame.currentItemOnPlay = Booster.ItemAddMove;
			}
		}
	}

	/// <summary>
	/// Opens the "BuyBooster" popup, on popup layer 2.
	/// </summary>
	void showBuyItemMenu()
	{
		ControllerUI.CurrentLayer = 2;
		GameObject.Find("BuyBooster").GetComponent<Animator>().Play("showPopup");
	}

}
