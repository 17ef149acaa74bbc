/*
 * Keeps the player's saved progress and currencies in PlayerPrefs and turns them into the stats
 * the game reads. Level, experience and the three currencies are properties whose getters read
 * PlayerPrefs on every access and whose setters write back and refresh UI, so a read always sees
 * the saved value. Awake seeds or loads level and experience and gathers the upgrade buttons and
 * skill sets. Start pays gold for time away and then saves the current time every five seconds.
 * FinalValueSetting sums button, item, relic, skin and level bonuses into the final stats and
 * relies on the arrays Awake fills.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

public class DataController : MonoBehaviour
{
	/// <summary>
	/// Shared instance behind Instance, filled on first access.
	/// </summary>
	private static DataController instance;
	//재화 관련 스크립트
	public Text UIgold, UIbp, UIrp, FinalValue;
	public GameObject hp_bar, SkillOGBox;
	private SkillUpButton[] sub;
	private PowerUpButton[] powerUpButton;
	private CharStatUpButton[] charStatUpButton;
	private DeffenceUpButton[] deffenceUpButton;
	private SkillSet[] sks;
	public GameObject Exp_Bar;
	public Text Level_Text;
	/// <summary>
	/// Experience needed for the next level, set in Awake and LevelUp to 3 + 0.3 × Level²,
	/// truncated, so level 10 needs 33.
	/// </summary>
	private long needExp;
	/// <summary>
	/// Mirror of the last value written through nowExp.
	/// </summary>
	public long NNNExp;
	private int RemainSkillPoint_;
	public GameObject Effect_LevelUp;
	public SkeletonAnimation SA_LevelUp;
	public GameObject Player;
	public GameObject reconnectGoldpopup;
	public Image ACCImage;
	public Text ACCPercent;
	public Text GoldAmount;

	/// <summary>
	/// Returns the scene's DataController, searching the scene once and creating a new GameObject
	/// with one only when none exists.
	/// </summary>
	public static DataController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<DataController> ();
				if (instance == null)
				{
					GameObject container = new GameObject ("DataController");
					instance = container.AddComponent<DataController> ();

				}
			}
			return instance;
		}
	}

	//각종 Property

	public long nowExp
	{
		// Experience is stored as a string so it can hold a long; it is parsed on every read, and
		// Awake seeds the key to "0" on first run.
		get
		{
			long nowExp =  long.Parse(PlayerPrefs.GetString("nowExp"));
			return nowExp;
		}

		set
		{
			PlayerPrefs.SetString("nowExp", value.ToString());
			// The comparison reads the value just saved. Reaching needExp calls LevelUp, which
			// writes 0 back through this same setter; by then needExp is for the new level, so
			// that second pass only updates the bar.
			if (needExp <= nowExp)
			{
				LevelUp();

			}
			else
			{
				Exp_Bar.SendMessage ("ActiveExpChange", value);
			}
			NNNExp = value;
		}
	}

	public int RemainSkillPoint
	{
		get
		{
			return RemainSkillPoint_;
		}

		set
		{
			// The assigned value is ignored: the count is 5 + Level minus the five saved skill
			// levels, so level 3 with skill levels 1, 1, 0, 0, 0 gives 6.
			RemainSkillPoint_ = 5 + Level - PlayerPrefs.GetInt("SkillUpgrader_R_buttonSLevel") - PlayerPrefs.GetInt("SkillUpgrader_E_buttonSLevel") - PlayerPrefs.GetInt("SkillUpgrader_W_buttonSLevel") - PlayerPrefs.GetInt("SkillUpgrader_Q_buttonSLevel") - PlayerPrefs.GetInt("SkillUpgrader_P_buttonSLevel");
		}
	}

	public int Level
	{
		get
		{
			int level = PlayerPrefs.GetInt("P_Level");
			return level;
		}

		set
		{
			// Level is read before the new value is saved, so bp grows by the old level: going
			// from 4 to 5 adds 4.
			bp = bp + Level;
			PlayerPrefs.SetInt("P_Level", value);
			// Level here already reads the new value; skill buttons refresh only below level 41,
			// and sub must already be filled, which Awake does first.
			if (Level < 41)
			{
				for (int i = 0; i < sub.Length; i++)
				{
					sub [i].SkillMemutouchUpdateSkillAble ();
				}
			}
			// Recomputes the free skill points from the new level.
			RemainSkillPoint = value;
		}
	}

	/// <summary>
	/// Plays the level-up animation once and moves the effect back to its parent's origin once
	/// Spine reports it finished.
	/// </summary>
	private IEnumerator co_levelup()
	{
		TrackEntry track = SA_LevelUp.state.SetAnimation(0, "TurretHited", false);
		yield return new WaitForSpineAnimationComplete(track);
		Effect_LevelUp.transform.localPosition = new Vector3(0,0,0);
	}

	/// <summary>
	/// Order matters here: Level rises first so needExp is computed for the new level before nowExp
	/// is reset to 0, which keeps the reset from starting another level-up. The level bonuses,
	/// label and FinalValueSetting(true) then refresh, which also refills HP, and each SkillSet
	/// rechecks what it can learn.
	/// </summary>
	private void LevelUp()
	{
		Player.SendMessage("Solari_Reset");
		Audio_SFX.Instance.PlaySound("LevelUp");
		Effect_LevelUp.transform.position = Player.transform.position + new Vector3(0f,-0.5f,-1);
		StartCoroutine(co_levelup());
		Level = Level + 1;
		// Reaching level 2 gives 3 + 1.2 = 4.2, truncated to 4.
		needExp = (long)(3f + Level * 0.3f * Level);
		Exp_Bar.SendMessage("MaxExpChange", needExp);
		nowExp = 0;
		Exp_Bar.SendMessage("ActiveExpChange", nowExp);
		Level_Power = PlayerPrefs.GetInt ("P_Level");
		Level_Deffence = PlayerPrefs.GetInt ("P_Level");
		Level_HealthPoint = PlayerPrefs.GetInt ("P_Level");
		Level_Text.text = Level.ToString ();
		FinalValueSetting (true);
		for (int i = 0; i < sks.Length; i++)
		{
			sks [i].LevelUpToSkillAbleCheck ();
		}
	}

	/// <summary>
	/// The sub array and the P_Level and nowExp keys must exist before the Level, RemainSkillPoint
	/// and nowExp properties are read, which is why they come first.
	/// </summary>
	private void Awake ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// With vsync off, targetFrameRate caps the game at 40 frames per second.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 40;

		//업그레이드 게임 오브젝트의 수를 알기 위해 

		sub = SkillOGBox.GetComponentsInChildren<SkillUpButton> ();
		//레벨과 보유하고 있는 경험치를 표시하는 코드
		if (!PlayerPrefs.HasKey ("P_Level")) {
			// A first run starts at level 1.
			PlayerPrefs.SetInt("P_Level", 1);
		}
		RemainSkillPoint = Level;
		if (!PlayerPrefs.HasKey ("nowExp")) {
			PlayerPrefs.SetString("nowExp", "0");
		}

		Level_Text.text = Level.ToString();
		Level_Power = PlayerPrefs.GetInt("P_Level");
		Level_Deffence = PlayerPrefs.GetInt("P_Level");
		Level_HealthPoint = PlayerPrefs.GetInt("P_Level");
		// needExp has to be set before nowExp is assigned, since the setter compares against it
		// and may call LevelUp.
		needExp = (long)(3f + Level * 0.3f * Level);
		Exp_Bar.SendMessage("MaxExpChange", needExp);
		// Writes the loaded value back through the setter so the bar and NNNExp match the saved
		// experience.
		nowExp = long.Parse(PlayerPrefs.GetString("nowExp"));
		Exp_Bar.SendMessage("ActiveExpChange", nowExp);
		//재화보유수를 표시하는 코드
		UIgold.text = UIGoldDisplay(gold);
		UIbp.text = UIGoldDisplay(bp);
		UIrp.text = UIGoldDisplay(rp);

		// Gathers the active upgrade buttons and skill sets in the scene; the stat totals and
		// LevelUp loop over these arrays.
		powerUpButton = FindObjectsOfType<PowerUpButton> ();
		charStatUpButton = FindObjectsOfType<CharStatUpButton> ();
		deffenceUpButton = FindObjectsOfType<DeffenceUpButton> ();
		sks = FindObjectsOfType<SkillSet> ();

	}

	//지난번 접속했던 시간과 현재 시간의 차이를 구하고 계산해서 얻어낸 시간을 지급하는 코드

	public int timeAfterLastPlay 
	{
		get 
		{
			DateTime now = DateTime.Now;
			DateTime lastPlayDate = GetLastPlayDate ();
			// Minutes since the saved time, truncated and clamped to 0..720, so a clock set back
			// gives 0 and a two-day absence counts as 720. With no saved time the result is 0.
			return Mathf.Clamp ((int)now.Subtract (lastPlayDate).TotalMinutes, 0, 720);
		}

	}

	private void Start () 
	{


		// No saved time means a first launch, so no offline reward is paid.
		if (!PlayerPrefs.HasKey ("Time")) 
		{			
		} 
		else 
		{
			Audio_SFX.Instance.PlaySound ("CoinGain1");
			Audio_SFX.Instance.PlaySound ("CoinGain2");

			// The reward is minutes away × saved Stage × a multiplier picked by the first of the
			// item IDs 21, 22, 27 and 28 found in any of the three slots, tested in that order;
			// 100 minutes at stage 5 with ID 22 gives (long)(500 × 1.5) = 750.
			if (PlayerPrefs.GetInt ("Item_Slot_1") == 21 || PlayerPrefs.GetInt ("Item_Slot_2") == 21 || PlayerPrefs.GetInt ("Item_Slot_3") == 21) 
			{
				AddGold ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 1.25f));
				reconnectGoldpopup.SetActive (true);
				ACCImage.sprite = Resources.Load ("Image/UI/Item/Supporter_Item/Ancient_Coin", typeof(Sprite)) as Sprite;
				ACCPercent.text = "+25%";
				GoldAmount.text = UIGoldDisplay ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 1.25f));
			}
			else if (PlayerPrefs.GetInt ("Item_Slot_1") == 22 || PlayerPrefs.GetInt ("Item_Slot_2") == 22 || PlayerPrefs.GetInt ("Item_Slot_3") == 22) 
			{
				AddGold ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 1.5f));
				reconnectGoldpopup.SetActive (true);
				ACCImage.sprite = Resources.Load ("Image/UI/Item/Supporter_Item/Nomad's_Medalion", typeof(Sprite)) as Sprite;
				ACCPercent.text = "+50%";
				GoldAmount.text = UIGoldDisplay ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 1.5f));
			}
			else if (PlayerPrefs.GetInt ("Item_Slot_1") == 27 || PlayerPrefs.GetInt ("Item_Slot_2") == 27 || PlayerPrefs.GetInt ("Item_Slot_3") == 27) 
			{
				AddGold ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 1.75f));
				reconnectGoldpopup.SetActive (true);
				ACCImage.sprite = Resources.Load ("Image/UI/Item/Supporter_Item/Nomad's_Eye", typeof(Sprite)) as Sprite;
				ACCPercent.text = "+75%";
				GoldAmount.text = UIGoldDisplay ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 1.75f));
			}
			else if (PlayerPrefs.GetInt ("Item_Slot_1") == 28 || PlayerPrefs.GetInt ("Item_Slot_2") == 28 || PlayerPrefs.GetInt ("Item_Slot_3") == 28) 
			{
				AddGold ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 2f));
				reconnectGoldpopup.SetActive (true);
				ACCImage.sprite = Resources.Load ("Image/UI/Item/Supporter_Item/Eye_of_Ascension", typeof(Sprite)) as Sprite;
				ACCPercent.text = "+100%";
				GoldAmount.text = UIGoldDisplay ((long)(timeAfterLastPlay * PlayerPrefs.GetInt ("Stage") * 2f));
			}
			else 
			{
				// With none of those items the reward is plain minutes × Stage, and the item icon
				// is cleared and blacked out.
				AddGold (timeAfterLastPlay * PlayerPrefs.GetInt ("Stage"));
				reconnectGoldpopup.SetActive (true);
				ACCImage.sprite = null;
				ACCImage.color = new Color (0,0,0);
				ACCPercent.text = "+0%";
				GoldAmount.text = UIGoldDisplay (timeAfterLastPlay * PlayerPrefs.GetInt ("Stage"));
			}
		}
		// Started after the reward because the first call runs at once and overwrites the time the
		// reward was measured from; after that the time is saved every 5 seconds.
		InvokeRepeating ("UpdateLastPlayDate", 0.0f, 5.0f);
		// true fills HP to the new maximum.
		FinalValueSetting (true);

	}
		
	public long gold
	{
		get
		{
			// Without the key, the GetInt default of 100 comes back, so a new player starts with
			// 100 gold; once written, gold is kept as a string so it can exceed the int range.
			if (!PlayerPrefs.HasKey ("gold")) 
			{
				return PlayerPrefs.GetInt ("gold", 100);
			}
			string gold = PlayerPrefs.GetString ("gold");
			return long.Parse(gold);
		}			
		// Saves the value and refreshes the gold label from the value read back out of
		// PlayerPrefs.
		set
		{
			PlayerPrefs.SetString ("gold", value.ToString());
			UIGoldDisplay (gold);
			UIgold.text = UIGoldDisplay (gold);
		}
	}

	/// <summary>
	/// Stored like gold but starting at 0; rp below works the same way.
	/// </summary>
	public long bp
	{
		get
		{
			if (!PlayerPrefs.HasKey ("bp")) 
			{
				return PlayerPrefs.GetInt ("bp", 0);
			}
			string bp = PlayerPrefs.GetString ("bp");
			return long.Parse(bp);
		}			
		set
		{
			PlayerPrefs.SetString ("bp", value.ToString());
			UIbp.text = UIGoldDisplay (bp);
		}
	}

	public long rp
	{
		get
		{
			if (!PlayerPrefs.HasKey ("rp")) 
			{
				return PlayerPrefs.GetInt ("rp", 0);
			}
			string rp = PlayerPrefs.GetString ("rp");
			return long.Parse(rp);
		}			
		set
		{
			PlayerPrefs.SetString ("rp", value.ToString());
			UIrp.text = UIGoldDisplay (rp);
		}
	}

	/// <summary>
	/// Suffix letter left by the last UIGoldDisplay call that had more than four digits.
	/// </summary>
	private string Alp;

	/// <summary>
	/// Keeps at most four leading digits and adds a letter for the digits dropped: keta counts
	/// digits and keta - 4 picks a, b, c and on. 123456 has 6 digits, drops 2 and shows 1234b;
	/// 12345 shows 1234a; 9999 stays 9999. Negative values leave the loop with keta = 2 and print
	/// as plain numbers.
	/// </summary>
	public string UIGoldDisplay( long x )
	{
		//금액 단위 표시해주는 코드
		int keta;
		long count = x;
		keta = 0;

		do
		{
			// Loop counts one digit fewer than the number has. The increment after it makes up the
			// difference. Values 0 to 9 also run it once, so they end at 2.
			keta += 1 ;
			count /= 10;
		}
		while( count/10 >= 1);

		keta += 1;
		count = x;
		if(keta > 4)
		{
			switch( keta - 4 )
			{
			case 1:Alp = "a";
				break;
			case 2:Alp = "b";
				break;
			case 3:Alp = "c";
				break;
			case 4:Alp = "d";
				break;
			case 5:Alp = "e";
				break;
			case 6:Alp = "f";
				break;
			case 7:Alp = "g";
				break;
			case 8:Alp = "h";
				break;
			case 9:Alp = "i";
				break;
			case 10:Alp = "j";
				break;
			case 11:Alp = "k";
				break;
			case 12:Alp = "l";
				break;
			case 13:Alp = "m";
				break;
			case 14:Alp = "n";
				break;
			case 15:Alp = "o";
				break;
			case 16:Alp = "p";
				break;
			case 17:Alp = "q";
				break;
			case 18:Alp = "r";
				break;
			case 19:Alp = "s";
				break;
			case 20:Alp = "t";
				break;
			case 21:Alp = "u";
				break;
			case 22:Alp = "v";
				break;
			case 23:Alp = "w";
				break;
			case 24:Alp = "x";
				break;
			case 25:Alp = "y";
				break;
			case 26:Alp = "z";
				break;
			}


			// Divides by 10^(keta - 4) and floors to drop the trailing digits.
			string result = (Mathf.Floor (count / Mathf.Pow (10, keta - 4))) + Alp;
			return result;
		}
		else
		{
			string result = x.ToString();
			return result;
		}
	}

	/// <summary>
	/// The property setters already refresh the labels. These add and subtract methods do no
	/// balance check, so callers compare first, as CharDeffenceUpButton does before SubGold.
	/// </summary>
	public void AddGold( long goldx )
	{
		gold = gold + goldx;
		UIgold.text = UIGoldDisplay (gold);
	}

	public void AddBp( long bpx )
	{
		bp = bp + bpx;
		UIbp.text = UIGoldDisplay (bp);
	}

	public void AddRp( long rpx )
	{
		rp = rp + rpx;
		UIrp.text = UIGoldDisplay (rp);
	}

	public void SubGold( long goldx )
	{
		gold = gold - goldx;
		UIgold.text = UIGoldDisplay (gold);
	}

	public void SubBp( long bpx )
	{
		bp = bp - bpx;
		UIbp.text = UIGoldDisplay (bp);
	}

	public void SubRp( long rpx )
	{
		rp = rp - rpx;
		UIrp.text = UIGoldDisplay (rp);
	}

	//캐릭터 스탯
	//캐릭터 능력치

	public long PreHealthPoint;		//  체력 변경치
	public long Barrier;		//보호막

	/// <summary>
	/// Current HP; FinalValueSetting(false) shifts it by the change in maximum rather than
	/// refilling it.
	/// </summary>
	public long NowHP;
	public long Power;
	public long Deffence;
	public float DeffencePer;
	public long HealthPoint;
	public long CriticalPower;
	public float CriticalPercent;

	//파츠로 인한 능력치 반영을 위해 뺀 코드
	//Power
	public float ItemPowerV;
	/// <summary>
	/// V fields are flat amounts added to the base before any percentage is applied.
	/// </summary>
	public float RelicsPowerV1;
	public float RelicsPowerV2;
	public float RelicsPowerV3;
	public float SkinPowerV;

	/// <summary>
	/// Set to P_Level; each level adds 1% of base power. Level_Deffence and Level_HealthPoint work
	/// the same way.
	/// </summary>
	public float Level_Power;
	/// <summary>
	/// P fields are fractions of the base, so 0.1 adds 10%.
	/// </summary>
	public float ItemPowerP;
	public float RelicsPowerP1;
	public float RelicsPowerP2;
	public float RelicsPowerP3;
	public float SkinPowerP;

	//Deffence
	public float ItemDeffecnceV;
	public float RelicsDeffecnceV1;
	public float RelicsDeffecnceV2;
	public float RelicsDeffecnceV3;
	public float SkinDeffecnceV;

	public float Level_Deffence;
	public float ItemDeffecnceP;
	public float RelicsDeffecnceP1;
	public float RelicsDeffecnceP2;
	public float RelicsDeffecnceP3;
	public float SkinDeffecnceP;

	//HelathPoint
	public float ItemHealthV;
	public float RelicsHealthV1;
	public float RelicsHealthV2;
	public float RelicsHealthV3;
	public float SkinHealthV;

	public float Level_HealthPoint;
	public float ItemHealthP;
	public float RelicsHealthP1;
	public float RelicsHealthP2;
	public float RelicsHealthP3;
	public float SkinHealthP;

	//CriticalPower
	public float ItemCriticalPowerP;
	public float RelicsCriticalPowerP1;
	public float RelicsCriticalPowerP2;
	public float RelicsCriticalPowerP3;
	public float SkinCriticalPowerP;

	//CriticalPercent
	public float ItemCriticalPercentP;
	public float RelicsCriticalPercentP1;
	public float RelicsCriticalPercentP2;
	public float RelicsCriticalPercentP3;
	public float SkinCriticalPercentP;

	//Move
	public float ItemMovingP;
	public float RelicsMovingP1;
	public float RelicsMovingP2;
	public float RelicsMovingP3;
	public float SkinMovingP;

	public SkillUpButton su1;
	public SkillUpButton su2;
	public SkillUpButton su3;
	public SkillUpButton su4;
	public SkillUpButton su5;

	/// <summary>
	/// Base move speed; the setter also pushes each new value to PlayerAI.MoveSpeed.
	/// </summary>
	private float Move_ = 2f;
	public float Move
	{
		get
		{
			return Move_;
		}
		set
		{
			Move_ = value;
			PlayerAI.MoveSpeed = Move_;
		}
	}

	/// <summary>
	/// Sums WPower over every PowerUpButton found in Awake; with none found the total is 0.
	/// </summary>
	public long WeaponTotalValue()
	{
		long Total = 0;
		for (int i = 0; i < powerUpButton.Length; i++) 
		{
			Total += powerUpButton[i].WPower;
		}
		return Total;
	}

	public int DeffenceTotalValue()
	{
		int Total = 0;
		for (int i = 0; i < deffenceUpButton.Length; i++) 
		{
			Total += deffenceUpButton[i].ADeffence;
		}
		return Total;
	}

	/// <summary>
	/// Health bonuses come from the same DeffenceUpButton array, through AHealth.
	/// </summary>
	public int HealthTotalValue()
	{
		int Total = 0;
		for (int i = 0; i < deffenceUpButton.Length; i++) 
		{
			Total += deffenceUpButton[i].AHealth;
		}
		return Total;
	}

	/// <summary>
	/// Only buttons named Char_CriPow count, and each Cvalue is truncated to int before it is
	/// added.
	/// </summary>
	public int CriticalPowerTotalValue()
	{
		int Total = 0;
		for (int i = 0; i < charStatUpButton.Length; i++) 
		{
			if (charStatUpButton [i].buttonCName == "Char_CriPow") 
			{
				Total += (int)charStatUpButton [i].Cvalue;
			}
		}
		return Total;
	}

	public float CriticalPercentTotalValue()
	{
		float Total = 0;
		for (int i = 0; i < charStatUpButton.Length; i++) 
		{
			if (charStatUpButton [i].buttonCName == "Char_CriPer") 
			{
				Total += charStatUpButton [i].Cvalue;
			}
		}
		return Total;
	}

	public float MovingTotalValue()
	{
		float Total = 0;
		for (int i = 0; i < charStatUpButton.Length; i++) 
		{
			if (charStatUpButton [i].buttonCName == "Char_Move") 
			{
				Total += charStatUpButton [i].Cvalue;
			}
		}
		return Total;
	}
	private string tmpstringCriticalPercent;
	private string tmpstringMove;

	/// <summary>
	/// Power, defence and health each use a flat base times (1 + 0.01 × level + 0.01 × saved craft
	/// value + item, relic and skin fractions), so base 100 at level 5 with no other bonus gives
	/// 105. x true refills HP to the new maximum; x false keeps damage taken.
	/// </summary>
	public void FinalValueSetting(bool x)
	{//기본 Value + 특수 Value + (기본 Value * %)

		//Power 계산법
		float Power_Base = ItemPowerV + WeaponTotalValue () + RelicsPowerV1 + RelicsPowerV2 + RelicsPowerV3 + SkinPowerV;
		float Power_Level = 0.01f * Level_Power * Power_Base;
		// The craft bonus is a saved percent; a missing key reads as 0.
		float Power_CraftSkill = 0.01f * PlayerPrefs.GetInt ("Char_Pow_currentCValue") * Power_Base;
		float Power_Item = ItemPowerP * Power_Base;
		float Power_Relics1 = RelicsPowerP1 * Power_Base;
		float Power_Relics2 = RelicsPowerP2 * Power_Base;
		float Power_Relics3 = RelicsPowerP3 * Power_Base;
		float Power_Skin = SkinPowerP * Power_Base;
		float PowerValue_All = Power_Base + Power_Level + Power_CraftSkill + Power_Item +Power_Relics1 + Power_Relics2 + Power_Relics3 + Power_Skin;
		string PowerValue = PowerValue_All.ToString ("F9", CultureInfo.InvariantCulture);
		string[] Pmp = new string[2];
		// Cuts at the decimal point to truncate. Fixed-point invariant text has the '.' and every
		// whole digit at any size and in any locale.
		Pmp = PowerValue.Split (new char[] {'.' });
		// Keeps the whole part only, so 105.9 becomes 105.
		Power = long.Parse(Pmp[0]);

		//디펜스 계산법
		float Deffence_Base = ItemDeffecnceV + DeffenceTotalValue() + RelicsDeffecnceV1 + RelicsDeffecnceV2 + RelicsDeffecnceV3 + SkinDeffecnceV;
		float Deffence_Level = 0.01f * Level_Deffence * Deffence_Base;
		float Deffence_CraftSkill = 0.01f * PlayerPrefs.GetInt ("Char_Def_currentCValue") * Deffence_Base;
		float Deffence_Item = ItemDeffecnceP * Deffence_Base;
		float Deffence_Relics1 = RelicsDeffecnceP1 * Deffence_Base;
		float Deffence_Relics2 = RelicsDeffecnceP2 * Deffence_Base;
		float Deffence_Relics3 = RelicsDeffecnceP3 * Deffence_Base;
		float Deffence_Skin = SkinDeffecnceP * Deffence_Base;
		float DeffenceValue_All = Deffence_Base + Deffence_Level + Deffence_CraftSkill + Deffence_Item +Deffence_Relics1 + Deffence_Relics2 + Deffence_Relics3 + Deffence_Skin;
		string DeffenceValue = DeffenceValue_All.ToString ("F9", CultureInfo.InvariantCulture);
		string[] Dmp = new string[2];
		Dmp = DeffenceValue.Split (new char[] {'.' });
		Deffence = long.Parse(Dmp[0]);
		// Deffence Per
		DeffencePer = DeffenceValue_All / (DeffenceValue_All + 1000);

		//HealthPoint 계산법
		float HealthPoint_Base = ItemHealthV + HealthTotalValue() + RelicsHealthV1 + RelicsHealthV2 + RelicsHealthV3 + SkinHealthV;
		float HealthPoint_Level = 0.01f * Level_HealthPoint * HealthPoint_Base;
		float HealthPoint_CraftSkill = 0.01f * PlayerPrefs.GetInt ("Char_Hp_currentCValue") * HealthPoint_Base;
		float HealthPoint_Item = ItemHealthP * HealthPoint_Base;
		float HealthPoint_Relics1 = RelicsHealthP1 * HealthPoint_Base;
		float HealthPoint_Relics2 = RelicsHealthP2 * HealthPoint_Base;
		float HealthPoint_Relics3 = RelicsHealthP3 * HealthPoint_Base;
		float HealthPoint_Skin = SkinHealthP * HealthPoint_Base;
		float HealthPointValue_All = HealthPoint_Base + HealthPoint_Level + HealthPoint_CraftSkill + HealthPoint_Item +HealthPoint_Relics1 + HealthPoint_Relics2 + HealthPoint_Relics3 + HealthPoint_Skin;
		string HealthPointValue = HealthPointValue_All.ToString ("F9", CultureInfo.InvariantCulture);
		string[] Hmp = new string[2];
		Hmp = HealthPointValue.Split (new char[] {'.' });
		// Every character gets 40 HP on top of the computed value.
		HealthPoint = 40 + long.Parse(Hmp[0]);
		//Health부분은 체력 변경을 보기위해 일부러 이쪽으로 뺀코드
		if (x == true) 
		{
			NowHP = HealthPoint;
			hp_bar.SendMessage("MaxHpChange", HealthPoint);
			hp_bar.SendMessage("ActiveHPChange", NowHP);
			PreHealthPoint = HealthPoint;				
		}
		else if (x == false) 
		{
			// Keeps damage taken across a change in maximum: max 100 with 60 left, rising to 120,
			// leaves 80.
			long H = NowHP + (HealthPoint - PreHealthPoint);
			hp_bar.SendMessage ("MaxHpChange", HealthPoint);//Total
			hp_bar.SendMessage ("ActiveHPChange", H);//현재 Hp
			PreHealthPoint = HealthPoint;
			NowHP = H;
		}


		//CriticalPower 계산법
		float CriticalPower_Base = CriticalPowerTotalValue();
		float CriticalPower_Item = ItemCriticalPowerP;
		float CriticalPower_Relics1 = RelicsCriticalPowerP1;
		float CriticalPower_Relics2 = RelicsCriticalPowerP2;
		float CriticalPower_Relics3 = RelicsCriticalPowerP3;
		float CriticalPower_Skin = SkinCriticalPowerP;
		float CriticalPowerValue_All = CriticalPower_Base + CriticalPower_Item + CriticalPower_Relics1 + CriticalPower_Relics2 + CriticalPower_Relics3 + CriticalPower_Skin;
		string CriticalPowerValue = CriticalPowerValue_All.ToString ("F9", CultureInfo.InvariantCulture);
		string[] CPmp = new string[2];
		CPmp = CriticalPowerValue.Split (new char[] {'.' });
		// Critical power starts at 150 plus a plain sum of bonuses, with no base multiplication.
		CriticalPower = 150 + long.Parse(CPmp[0]);

		//CriticalPercent 계산법
		float CriticalPercent_Base = CriticalPercentTotalValue();
		float CriticalPercent_Item = ItemCriticalPercentP;
		float CriticalPercent_Relics1 = RelicsCriticalPercentP1;
		float CriticalPercent_Relics2 = RelicsCriticalPercentP2;
		float CriticalPercent_Relics3 = RelicsCriticalPercentP3;
		float CriticalPercent_Skin = SkinCriticalPercentP;
		float CriticalPercentValue_All = CriticalPercent_Base + CriticalPercent_Item + CriticalPercent_Relics1 + CriticalPercent_Relics2 + CriticalPercent_Relics3+ CriticalPercent_Skin;
		string CriticalPercentValue = CriticalPercentValue_All.ToString (CultureInfo.InvariantCulture);
		string[] CPemp = new string[2];
		CPemp = CriticalPercentValue.Split (new char[] {'.' });
		// Kept unrounded; the split text only decides how it is displayed.
		CriticalPercent = CriticalPercentValue_All;
		//CriticalPercent 방식변경 코드

		if (CPemp.Length > 1)
		{
			tmpstringCriticalPercent = CriticalPercentValue_All.ToString("N1");
		}
		else
		{
			tmpstringCriticalPercent = CriticalPercentValue_All.ToString() + ".0";
		}

		//Move 계산법
		float Move_Base = 2 + MovingTotalValue();
		float Move_Item = ItemMovingP;
		float Move_Relics1 = RelicsMovingP1;
		float Move_Relics2 = RelicsMovingP2;
		float Move_Relics3 = RelicsMovingP3;
		float Move_Skin = SkinMovingP;
		float MoveValue_All = Move_Base + Move_Item + Move_Relics1 + Move_Relics2 + Move_Relics3 + Move_Skin;
		string MoveValue = MoveValue_All.ToString(CultureInfo.InvariantCulture);
		string[] Mmp = new string[2];
		Mmp = MoveValue.Split(new char[] {'.'});

		Move = MoveValue_All;

		//Move 방식변경 코드

		if (Mmp.Length > 1)
		{
			tmpstringMove = MoveValue_All.ToString("N1");
		}
		else
		{
			tmpstringMove = MoveValue_All.ToString() + ".0";
		}

		// Each of the five skill buttons recalculates from the new stats before the summary text
		// is built.
		su1.First_Cal ();
		su2.First_Cal ();
		su3.First_Cal ();
		su4.First_Cal ();
		su5.First_Cal ();
		// Six lines: power, damage reduction percent, HP, critical power, critical percent and
		// move.
		FinalValue.text = Power.ToString () + "\n" + (DeffencePer * 100).ToString ("N1") +"%" + "\n" + HealthPoint.ToString () + "\n" 
			+ CriticalPower.ToString () + "\n"+ tmpstringCriticalPercent + "\n" + tmpstringMove;
	}
		
	//PlayerPrefs로 마지막 접속 시간을 받아오는 코드, 시간의 저장에는 바이너리를 사용
	DateTime GetLastPlayDate()
	{
		// With no saved time, now is returned so elapsed time comes out as 0.
		if (!PlayerPrefs.HasKey("Time"))
		{
			return DateTime.Now;
		}

		string dateString = PlayerPrefs.GetString("Time");
		// The saved text is a DateTime.ToBinary value, which keeps the time's Kind, so FromBinary
		// restores it.
		long dateBinary = Convert.ToInt64(dateString);
		return DateTime.FromBinary(dateBinary);
	}

	//현재 날짜 및 시간을 저장하는 코드
	void UpdateLastPlayDate()
	{
		PlayerPrefs.SetString("Time", DateTime.Now.ToBinary().ToString());
	}

	/// <summary>
	/// Saves the time on quit too, covering up to 5 seconds since the last repeating save.
	/// </summary>
	void OnApplicationQuit()
	{
		UpdateLastPlayDate();
	}
}
