using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Weapon slot button. It saves the chosen weapon number under "WeaponSellect", sets the Spine
/// "weapon" attachment, and clears the other slots through the shared static event.
/// </summary>
public class Button_WeaponUsing : MonoBehaviour
{
	Image SP;

	public GameObject ConfirmBuy;

	Text tx;

	PowerUpButton PUB;

	Image WeaponSlot;

    public GameObject WeaponViewer;//무기 이미지 출력을 위한
	public delegate void HandlerToWeaponButton();

	public static event HandlerToWeaponButton Using;

	public SkeletonAnimation PlayerSpineAnimation;//Spine 애니메이션 (플레이어에게 무기 부착후 이름을 줘야해 몸에 붙여줘야 해)
    public Text WeaponName;//무기 이름 표시를 위한 텍스트
    public string usingname;//무기 이름의 데이터를 받아오기 위해

	int usingNB;//무기 버튼의 번호를 받아오기 위해

	void Awake()
	{
		SP = gameObject.GetComponent<Image>();

		PUB = ConfirmBuy.GetComponent<PowerUpButton>();

		tx = gameObject.GetComponentInChildren<Text>();

		tx.text = string.Empty;
        //처음 무기는 기본으로
        if (PlayerPrefs.HasKey("WeaponSellect") == false)
        {
            // The first run defaults the selected weapon to number 1.
            PlayerPrefs.SetInt("WeaponSellect", 1);
        }
        SP.color = new Color(0.43529412f, 0.43529412f, 0.43529412f);

		Using += button_UnClicked;

		// Delayed by 0.2 s, presumably so that PowerUpButton on ConfirmBuy has set ObjectNumber
		// and unlocked before the saved selection is replayed.
		Invoke("StartDelay", 0.2f);
	}

	// Leaves the shared static event, so a later scene's slots do not call this one.
	void OnDestroy()
	{
		Using -= button_UnClicked;
	}

	void StartDelay()
	{
		//이미 적용된 무기가 있는지 확인후 있을시 해당 버튼을 한번 클릭한다.
		if (PlayerPrefs.GetInt("WeaponSellect") == PUB.ObjectNumber)
		{
			button_Clicked();
		}
	}

	//해당 버튼이 클릭되어지면
	public void button_Clicked()
	{
		// Selection only goes ahead when PUB.unlocked is false. When it is true, the purchase flow
		// elsewhere handles the click.
		if (PUB.unlocked == false)
		{
			if (usingname == "Basic")
			{
				SP.color = new Color(1, 1, 1);

				tx.text = "Use";

				PlayerPrefs.SetInt("WeaponSellect", PUB.ObjectNumber);

				//자신의 버튼을 제외한 다른 버튼 선택 퇴각
				EventCall_UnclickedWeaponButton();

				//Spine 애니메이션적용
				PlayerSpineAnimation.Skeleton.SetAttachment("weapon", "weapon");

				//표시될 이름 부여
				WeaponName.text = usingname + "'s Weapon";

				//무기에 따른 이미지 구별
				if (PlayerPrefs.GetString("Skin") == "Basic")
				{
					// The child index depends on the saved "Skin": Basic uses ObjectNumber-1, and
					// each later skin adds 1 up to +3. For example, weapon 1 with "Lord" activates
					// child 3. An unknown skin activates nothing.
					WeaponViewer.transform.GetChild(PUB.ObjectNumber - 1).gameObject.SetActive(true);
				}
				else if (PlayerPrefs.GetString("Skin") == "Bioforge")
				{
					WeaponViewer.transform.GetChild(PUB.ObjectNumber).gameObject.SetActive(true);
				}
				else if (PlayerPrefs.GetString("Skin") == "DunkMaster")
				{
					WeaponViewer.transform.GetChild(PUB.ObjectNumber + 1).gameObject.SetActive(true);
				}
				else if (PlayerPrefs.GetString("Skin") == "Lord")
				{
					WeaponViewer.transform.GetChild(PUB.ObjectNumber + 2).gameObject.SetActive(true);
				}
				else if (PlayerPrefs.GetString("Skin") == "WoadKing")
				{
					WeaponViewer.transform.GetChild(PUB.ObjectNumber + 3).gameObject.SetActive(true);
				}
			}
			else
			{
				SP.color = new Color(1, 1, 1);

				tx.text = "Use";

				PlayerPrefs.SetInt("WeaponSellect", PUB.ObjectNumber);

				//자신의 버튼을 제외한 다른 버튼 선택 퇴각
				EventCall_UnclickedWeaponButton();

				//Spine 애니메이션적용
				PlayerSpineAnimation.Skeleton.SetAttachment("weapon", "Weapon/Weapon_" + usingname);

				//표시될 이름 부여
				WeaponName.text = usingname + "'s Weapon";

				//무기에 따른 이미지 구별
				WeaponViewer.transform.GetChild(PUB.ObjectNumber + 3).gameObject.SetActive(true);
			}
		}
		else if (PUB.unlocked == true)//구매를 유도하도록 구매 버튼 클릭에 의해 처리
		{
			Debug.Log("Unperchased");
		}
	}

	void button_UnClicked()
	{
		SP.color = new Color(0.43529412f, 0.43529412f, 0.43529412f);
		tx.text = string.Empty;
		WeaponImageSetactiveFasle.BoolfasleSet();
	}

	/// <summary>
	/// Same pattern as the menu buttons. Other slots reset, then this button's handler is restored.
	/// This throws if it is the only subscriber.
	/// </summary>
	public void EventCall_UnclickedWeaponButton()
	{
		Using -= button_UnClicked;
		Using();
		Using += button_UnClicked;
	}
}
