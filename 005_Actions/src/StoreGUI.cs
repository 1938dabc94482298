using UnityEngine;

/// <summary>
/// The store pop-up on GUI_Manager.StoreGUIGO. MapGUI.BuyInStore sends Setup with the tool to buy
/// (keys, flags, footPrints or tickets); the Buy button pays its price through PlayerPrefsAll and
/// Close hides the pop-up.
/// </summary>
public class StoreGUI : MonoBehaviour 
{
	public UILabel ItemLabel;
	public UILabel PriceLabel;
	
	string item;
	
	void Setup(string item)
	{
		this.item = item;
		ItemLabel.text = item;
		PriceLabel.text = PlayerPrefsAll.GetPrice(item).ToString();
	}
	
	/// <summary>
	/// BuyTool refuses when the money left would not stay above zero; the store then stays open.
	/// </summary>
	void Buy()
	{
		if (PlayerPrefsAll.BuyTool(item))
		{
			GUI_Manager.MapGUIGO.SendMessage("UpdateData", SendMessageOptions.DontRequireReceiver);
			Close();
		}
		else
		{
			Debug.Log("Not enough money for " + item);
		}
	}
	
	void Close()
	{
		gameObject.SetActiveRecursively(false);
	}
}
