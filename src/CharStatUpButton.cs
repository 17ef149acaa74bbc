/*
 * Keeps one character stat upgrade per button in PlayerPrefs, keyed by the GameObject's name: a
 * saved level, the stat value derived from it and the cost of the next level. Awake recomputes
 * value and cost from the saved level and fills the three Text fields. StatUpButton spends
 * DataController's bp on that cost, raises the level and recomputes the same way. Both methods use
 * identical per-name formulas, so a change to one switch must be copied into the other.
 * StatUpButton parses the cost key that Awake writes, so Awake must run first.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class CharStatUpButton : MonoBehaviour {
	/// <summary>
	/// Set in Awake from gameObject.name; it is both the PlayerPrefs key prefix and the switch
	/// selector, so two objects with the same name share one saved level, and a name outside the
	/// six cases gets no value or cost stored.
	/// </summary>
	public string buttonCName;
	public Text CostText, UIStatLevel, UIStatValue;

	float V_cri_per, V_move;
	
	/// <summary>
	/// Current stat value as a float: an int for the doubling stats, a fractional float for
	/// Char_CriPer and Char_Move.
	/// </summary>
	public float Cvalue;

	void Awake()
	{
		buttonCName = gameObject.name;
		
		// A first run starts the stat at level 1, so the formulas below never see level 0.
		if(!PlayerPrefs.HasKey(buttonCName + "_buttonCLevel"))
		{
			PlayerPrefs.SetInt(buttonCName + "_buttonCLevel", 1);
		}
		
		// Level 100 is the highest a purchase reaches, so every saved level is recomputed here; at
		// 100 this gives the value and cost that the last purchase stored.
		if(PlayerPrefs.GetInt(buttonCName + "_buttonCLevel") <= 100)
		{
		// Every case stores the cost as a string, level + (int)(level*level*0.2f); level 3 gives 3
		// + (int)1.8 = 4, level 10 gives 10 + 20 = 30.
		switch(buttonCName)
		{
			case "Char_Pow":
			{
				// Pow, Def, Hp and CriPow store an int value of level*2 with a plain % suffix, so
				// level 3 shows "6%".
				PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
				PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
				
				Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
				CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
				UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";	
			}
			break;
			
			case "Char_Def":
			{
				PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
				PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
				
				Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
				CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
				UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";	
			}
			break;
			
			
			case "Char_Hp":
			{
				PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
				PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
				
				Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
				CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
				UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";	
			}
			break;
			
			
			case "Char_CriPow":
			{
				PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
				PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
				
				Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
				CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
				UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";		
			}
			break;
			
			
			case "Char_CriPer":
			{
				// Half a percent per level: level 3 gives 1.5, level 4 gives 2.
				PlayerPrefs.SetFloat (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*0.5f);
				PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
				
				Cvalue			=	PlayerPrefs.GetFloat (buttonCName + "_currentCValue");
				CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
				
				// Invariant text, so the '.' is found whatever the device's decimal separator is.
				string value = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString (CultureInfo.InvariantCulture);
				string[] split = value.Split ('.');
				
				// A whole value prints with no '.', so Split returns one part: level 4's 2 takes
				// the else branch and shows "2.0%", while level 3's 1.5 shows "1.5%" through N1.
				if (split.Length > 1)
				{
					UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString ("N1") + "%";	
				}
				else		{//소숫 점자리수 없을시 0 붙여줌.
					UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString () + ".0%";	
				}
			}
			break;
			
			
			case "Char_Move":
			{
				// Level * 0.05 is a float, so level 3 may store 0.15000001. The N2 branch shows it
				// as "0.15%".
				PlayerPrefs.SetFloat (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*0.05f);
				PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
				
				Cvalue			=	PlayerPrefs.GetFloat (buttonCName + "_currentCValue");
				CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
				
				string value = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString (CultureInfo.InvariantCulture);
				string[] split = value.Split ('.');
				
				// Level 20 gives 1, which has no '.', so it takes the else branch and shows "1.0%"
				// instead of the N2 form.
				if (split.Length > 1)
				{
					UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString ("N2") + "%";	
				}
				else		{//소숫 점자리수 없을시 0 붙여줌.
					UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString () + ".0%";	
				}
			}
			break;
		}
		}
		
		// Pads to at least two digits: level 5 shows "05", level 100 shows "100".
		UIStatLevel.text	=	string.Format ("{0:00}",PlayerPrefs.GetInt (buttonCName + "_buttonCLevel"));
	}

	/// <summary>
	/// Buys one level only when bp covers the stored cost and the level is at most 99, which caps
	/// the stat at 100; otherwise nothing changes.
	/// </summary>
	public void StatUpButton()
	{
		if(DataController.Instance.bp >= long.Parse(PlayerPrefs.GetString (buttonCName + "_currentCCost")) && PlayerPrefs.GetInt(buttonCName + "_buttonCLevel") <= 99)
		{
			// The amount charged is the cost stored for the old level, before the increment below.
			DataController.Instance.SubBp(long.Parse(PlayerPrefs.GetString (buttonCName + "_currentCCost")));
			
			// Raising the level first makes the switch store the value for the new level and the
			// cost of the next purchase: going from level 3 to 4 charges 4, then shows 4 +
			// (int)3.2 = 7.
			PlayerPrefs.SetInt (buttonCName + "_buttonCLevel", PlayerPrefs.GetInt(buttonCName + "_buttonCLevel") + 1);
			
			// Same formulas as in Awake, applied to the raised level.
			switch(buttonCName)
			{
				case "Char_Pow":
				{
					PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
					PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
					
					Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
					CostText.text		=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
					UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";	
				}
				break;
				
				case "Char_Def":
				{
					PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
					PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
					
					Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
					CostText.text	=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
					UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";	
				}
				break;
				
				
				case "Char_Hp":
				{
					PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
					PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
					
					Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
					CostText.text	=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
					UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";	
				}
				break;
				
				
				case "Char_CriPow":
				{
					PlayerPrefs.SetInt (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*2);
					PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
					
					Cvalue			=	PlayerPrefs.GetInt (buttonCName + "_currentCValue");
					CostText.text	=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
					UIStatValue.text	=	PlayerPrefs.GetInt (buttonCName + "_currentCValue").ToString () + "%";		
				}
				break;
				
				
				case "Char_CriPer":
				{
					PlayerPrefs.SetFloat (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*0.5f);
					PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
					
					Cvalue			=	PlayerPrefs.GetFloat (buttonCName + "_currentCValue");
					CostText.text	=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
					
					string value = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString (CultureInfo.InvariantCulture);
					string[] split = value.Split ('.');
					
					if (split.Length > 1)
					{
						UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString ("N1") + "%";	
					}
					else		{//소숫 점자리수 없을시 0 붙여줌.
						UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString () + ".0%";	
					}
				}
				break;
				
				
				case "Char_Move":
				{
					// Level 4 gives about 0.2, which has a '.', so N2 shows it with two decimals
					// as "0.20%".
					PlayerPrefs.SetFloat (buttonCName + "_currentCValue", PlayerPrefs.GetInt (buttonCName + "_buttonCLevel")*0.05f);
					PlayerPrefs.SetString (buttonCName + "_currentCCost", (PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") + ((int)(PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * PlayerPrefs.GetInt (buttonCName + "_buttonCLevel") * 0.2f))).ToString());
					
					Cvalue			=	PlayerPrefs.GetFloat (buttonCName + "_currentCValue");
					CostText.text	=	PlayerPrefs.GetString (buttonCName + "_currentCCost");
					
					string value = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString (CultureInfo.InvariantCulture);
					string[] split = value.Split ('.');
					
					if (split.Length > 1)
					{
						UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString ("N2") + "%";	
					}
					else		{//소숫 점자리수 없을시 0 붙여줌.
						UIStatValue.text = PlayerPrefs.GetFloat (buttonCName + "_currentCValue").ToString () + ".0%";	
					}
				}
				break;
			}
			
			UIStatLevel.text	=	string.Format ("{0:00}",PlayerPrefs.GetInt (buttonCName + "_buttonCLevel"));
			// Reached only after a successful purchase, once the new level, value and cost are all
			// stored.
			DataController.Instance.FinalValueSetting (false);
		}
	}
	
	
}
