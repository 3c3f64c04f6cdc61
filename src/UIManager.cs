/*
 * Shows money in moneyText, cut to a whole number (12.9 gives "12"), at Start and on each
 * OnMoneyChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public Text moneyText;

	void Start()
	{
		OnMoneyChange ((int)DataManager.Instance.Money);
	}

	public void OnMoneyChange(int _money)
	{
		moneyText.text = _money.ToString ();
	}
}
