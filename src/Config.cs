/*
 * Holds static game settings that can be read without an instance: the default booster, the
 * boosters picked for a level, the list of booster objects, gold package sizes, booster prices and
 * a purchase quantity of 5.
 */
using UnityEngine;
using System.Collections.Generic;

public class Config : MonoBehaviour {

    public static Booster booster = Booster.ItemFourX;

    public static List<Booster> BoosterSelectLevel = new List<Booster>();
 
    /// <summary>
    /// Has no initializer, so it is null until assigned.
    /// </summary>
    public static List<BoosterObj> arrAllBoosters;

    public static int goldPackage1 = 50, goldPackage2 = 100, goldPackage3 = 200, goldPackage4 = 500, goldPackage5 = 1000;
    public static int PriceItemFive = 30;
    public static int PriceItemFourX = 20;
    public static int PriceItemFish = 10;
    public static int PriceItemSwitch = 30;
    public static int PriceItemDestroy = 20;
    public static int PriceIItemAddMove = 10;

    public static int quantityBuy = 5;
    // Use this for initialization
    void Awake()
    {       
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
