/*
 * Each instance is one defence upgrade whose level, defence, health and cost are saved under keys
 * prefixed by its GameObject name. Awake seeds level 1 when needed, derives the three values from
 * the level and the inspector-set ObjectNumber, and shows them. CharDeffenceUpButton spends gold
 * to raise the level, recomputes and redisplays, then has DataController rebuild its stats, which
 * sum ADeffence and AHealth over every such button.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeffenceUpButton : MonoBehaviour {

	public string buttonDName;
	public Text UILevelDisplay, UIDeffenceDisplay, UIHealthPointDisplay, CostDisplay;
	public int ADeffence;
	public int AHealth;
	public float ObjectNumber;
	private float MC;
	private float WC;
	private float CC;

	// Use this for initialization
	void Awake () 
	{
		buttonDName = gameObject.name;
		if(!PlayerPrefs.HasKey (buttonDName+"_buttonDLevel"))
		{
			PlayerPrefs.SetInt(buttonDName+"_buttonDLevel", 1);
		}	
		// CC depends only on ObjectNumber, so it stays fixed after Awake; ObjectNumber 1 gives
		// 0.65.
		CC = 1.3f * ObjectNumber * ObjectNumber * 0.5f;
		// At level 1 with ObjectNumber 1: MC = 1.2 × 1.05 = 1.26 and WC = 1.2, giving defence
		// (int)2.0126 = 2, health 2, and cost 13 + (int)0.39 = 13.
		MC = (1 + 0.2f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel")) * (1 + 0.05f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel"));
		WC = 1.2f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel");
		PlayerPrefs.SetInt (buttonDName + "_currentDDeffence", (int)(1 + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * 0.01f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * MC));
		PlayerPrefs.SetInt (buttonDName + "_currentDHealth", (int)(1 + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * 0.02f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * MC * (CC * 0.8f)));
		PlayerPrefs.SetInt (buttonDName + "_currentDCost", 13 +(int)(0.5f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * MC * WC * (CC * 0.8f)));
		UILevelDisplay.text = PlayerPrefs.GetInt (buttonDName + "_buttonDLevel").ToString ();
		UIDeffenceDisplay.text = DataController.Instance.UIGoldDisplay (PlayerPrefs.GetInt (buttonDName + "_currentDDeffence"));
		UIHealthPointDisplay.text = DataController.Instance.UIGoldDisplay (PlayerPrefs.GetInt (buttonDName + "_currentDHealth"));
		CostDisplay.text = DataController.Instance.UIGoldDisplay (PlayerPrefs.GetInt (buttonDName + "_currentDCost"));
		ADeffence = PlayerPrefs.GetInt (buttonDName + "_currentDDeffence");
		AHealth = PlayerPrefs.GetInt (buttonDName + "_currentDHealth");
	}

	public void CharDeffenceUpButton()
	{
		//가진 돈과 현재 금액을 비교해서 컨트롤 하는 코드
		if (PlayerPrefs.GetInt (buttonDName + "_currentDCost") <= DataController.Instance.gold) 
		{			
			DataController.Instance.SubGold (PlayerPrefs.GetInt (buttonDName + "_currentDCost"));
			PlayerPrefs.SetInt(buttonDName+"_buttonDLevel", PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") + 1);
			MC = (1 + 0.2f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel")) * (1 + 0.05f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel"));
			WC = 1.2f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel");
			PlayerPrefs.SetInt (buttonDName + "_currentDDeffence", (int)(1 + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * 0.01f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * MC));
			PlayerPrefs.SetInt (buttonDName + "_currentDHealth", (int)(1 + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") + PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * 0.02f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * MC * (CC * 0.8f)));
			PlayerPrefs.SetInt (buttonDName + "_currentDCost", 13 +(int)(0.5f * PlayerPrefs.GetInt (buttonDName + "_buttonDLevel") * MC * WC * (CC * 0.8f)));
			UILevelDisplay.text = PlayerPrefs.GetInt (buttonDName + "_buttonDLevel").ToString ();
			UIDeffenceDisplay.text = DataController.Instance.UIGoldDisplay (PlayerPrefs.GetInt (buttonDName + "_currentDDeffence"));
			UIHealthPointDisplay.text = DataController.Instance.UIGoldDisplay (PlayerPrefs.GetInt (buttonDName + "_currentDHealth"));
			CostDisplay.text = DataController.Instance.UIGoldDisplay (PlayerPrefs.GetInt (buttonDName + "_currentDCost"));
			ADeffence = PlayerPrefs.GetInt (buttonDName + "_currentDDeffence");
			AHealth = PlayerPrefs.GetInt (buttonDName + "_currentDHealth");
			// false keeps the player's current damage while the HP maximum rises.
			DataController.Instance.FinalValueSetting (false);
		}
	}
}
