/*
 * Pools large and small card views in two static lists. A get call reuses the first recycled card,
 * or instantiates a new one from a Resources prefab when the list is empty, then activates it and
 * resets its scale to one. A recycle call deactivates the card and puts it back in its list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : BaseSingle<PoolManager> {

	private static List<CardUI> cardLList =new List<CardUI>();
	private static List<CardUI> cardSList =new List<CardUI>();

	public static CardUI GetLCrad ()
	{
		CardUI ui;
		if (cardLList.Count <= 0) {
			GameObject obj = MonoBehaviour.Instantiate (Resources.Load<GameObject> (@"UI/CardLUI"));
			ui = new CardUI (obj,CardSize.l);
		} else {
			ui = cardLList [0];
			// Removing the reused card from the list keeps it from being handed out twice.
			cardLList.Remove (ui);
		}
		ui.gameObject.SetActive (true);
		ui.transfrom.localScale = Vector3.one;
		return ui;
	}

	public static void RecycedLCard (CardUI card)
	{
		card.gameObject.SetActive(false);
		cardLList.Add(card);
	}

	public static CardUI GetSCrad ()
	{
		CardUI ui;
		if (cardSList.Count <= 0) {
			GameObject obj = MonoBehaviour.Instantiate (Resources.Load<GameObject> (@"UI/CardSUI"));
			ui = new CardUI (obj,CardSize.s);
		} else {
			ui = cardSList [0];
			cardSList.Remove (ui);
		}
        ui.gameObject.SetActive(true);
        ui.transfrom.localScale = Vector3.one;
        return ui;
	}

	public static void RecycedSCard (CardUI card)
	{
		card.gameObject.SetActive(false);
		cardSList.Add(card);
	}

}
