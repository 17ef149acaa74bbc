/*
 * Runs one upgrade button whose state is kept in PlayerPrefs under keys built from the
 * GameObject's name. Awake loads or creates the flag and level, rebuilds the stored power and cost
 * from ObjectNumber, and draws one of two modes. While unlocked is true, a press pays a one-time
 * price and switches to level mode. After that, each press pays the stored cost and adds one
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PowerUpButton : MonoBehaviour
{

    /// <summary>
    /// Replaced by gameObject.name in Awake, so buttons that share an object name share saved data.
    /// </summary>
    public string buttonWName;

    public Image Image_unlocked;
    public Image Image_Coin;

    public GameObject UnlockedMark;
    public Text UIPowerDisplay;
    public Text LevelPowerDisplay;
    public Text UIgolds;


    /// <summary>
    /// Forced to 0 in Awake while unlocked is true.
    /// </summary>
    public long WPower;

    public int ObjectNumber;

    /// <summary>
    /// All three are set only in Awake: MC scales power, CC is the base cost, and WC scales cost by
    /// level cubed and, halved, sets the one-time price.
    /// </summary>
    private float MC;
    private float WC;
    private float CC;

    private Image Sample;
    /// <summary>
    /// True means the next press charges the one-time price; it turns false after that purchase.
    /// </summary>
    public bool unlocked;



    private void Awake()
    {
        Sample = transform.GetChild(6).GetChild(1).GetComponent<Image>();
        buttonWName = gameObject.name;

        // A first run stores "1", and any stored value other than "1" gives level mode.
        if (!PlayerPrefs.HasKey(buttonWName + "Unlocked"))
        {
            PlayerPrefs.SetString(buttonWName + "Unlocked", "1");
            unlocked = true;
        }
        else if(PlayerPrefs.GetString(buttonWName + "Unlocked") == "1")
        {
            unlocked = true;
        }
        else
        {
            unlocked = false;
            Sample.color = new Color(1f, 1f, 1f);
        }

        Image_Coin.color = new Color(155 / 255f, 155 / 255f, 155 / 255f);

        // This override is not saved, so that button opens in level mode on every load.
        if (gameObject.name == "WeaponButton (1)")
        {
            unlocked = false;
            UnlockedMark.SetActive(false);
        }

        //파워 설정용 스크립트
        MC = (1 + 0.5f * ObjectNumber) * (1 + 0.5f * ObjectNumber);
        //1업시 1.2
        WC = 1.2f * ObjectNumber;
        CC = 100 * ObjectNumber * ObjectNumber * ObjectNumber * 3f;



        if (!PlayerPrefs.HasKey(buttonWName + "_buttonWLevel"))
        {
            PlayerPrefs.SetInt(buttonWName + "_buttonWLevel", 1);
        }

        // Power = 3 + (int)(level² × 0.2 × MC); ObjectNumber 2 gives MC 4, so level 1 yields 3 +
        // (int)0.8 = 3 and level 2 yields 3 + (int)3.2 = 6.
        PlayerPrefs.SetString(buttonWName + "_currentWPower", (3 + (int)(PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * 0.2f * PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * MC)).ToString());

        // Cost = CC + level³ × WC, truncated; ObjectNumber 2 (CC 2400, WC 2.4) gives 2402 at level
        // 1 and (long)2419.2 = 2419 at level 2.
        PlayerPrefs.SetString(buttonWName + "_currentWCost", ((long)(CC + (float)PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * WC)).ToString());



        if (!unlocked)
        {
            UIPowerDisplay.text = PlayerPrefs.GetString(buttonWName + "_currentWPower");
            LevelPowerDisplay.text = PlayerPrefs.GetInt(buttonWName + "_buttonWLevel").ToString();

            UIgolds.color = new Color(225 / 255f, 186 / 255f, 101 / 255f);
            Image_Coin.color = new Color(1f, 1f, 1f);
            UnlockedMark.SetActive(false);
        }

        else
        {
            UIPowerDisplay.text = string.Empty;
        }


        UIgolds.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")));

        WPower = long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWPower"));
        if(unlocked)
        {
            WPower = 0;
            Image_unlocked.sprite = Resources.Load("Image/UI/Button_GrayMain", typeof(Sprite)) as Sprite;
            // One-time price = stored cost × WC × 0.5, truncated, so 2402 × 1.2 = 2882.4 shows as
            // 2882.
            UIgolds.text = DataController.Instance.UIGoldDisplay((long)(float.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")) * (WC * 0.5f)));
            UIgolds.color = new Color(32 / 255f,32 / 255f, 32 / 255f);
            Image_Coin.color = new Color(155 / 255f, 155 / 255f, 155 / 255f);
        }



    }
    private void Start()
    {
        // The returned total is discarded, so this call has no effect.
        DataController.Instance.WeaponTotalValue();
    }


    /// <summary>
    /// With too little gold, level mode does nothing and the one-time mode only logs a message.
    /// </summary>
    public void CharPowerUpButton()
    {
        if (!unlocked)
        {
            if (long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")) <= DataController.Instance.gold)
            {
                DataController.Instance.SubGold(long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")));

                // The level rises before power and cost are recomputed, so the stored cost is
                // always the price of the next step.
                PlayerPrefs.SetInt(buttonWName + "_buttonWLevel", PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") + 1);

                PlayerPrefs.SetString(buttonWName + "_currentWPower", (3 + (int)(PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * 0.2f * PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * MC)).ToString());

                PlayerPrefs.SetString(buttonWName + "_currentWCost", ((long)(CC + (float)PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * PlayerPrefs.GetInt(buttonWName + "_buttonWLevel") * WC)).ToString());

                UIPowerDisplay.text = PlayerPrefs.GetString(buttonWName + "_currentWPower");
                LevelPowerDisplay.text = PlayerPrefs.GetInt(buttonWName + "_buttonWLevel").ToString();

                WPower = long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWPower"));
                DataController.Instance.FinalValueSetting(false);
                UIgolds.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")));
            }
        }

        else if(unlocked)
        {
            // The price is compared in float but charged after truncation to long, so the charge
            // can be just under the compared amount.
            if (long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")) * (WC*0.5f) <= DataController.Instance.gold)
            {
                DataController.Instance.SubGold((long)(float.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")) * (WC * 0.5f)));

                // Saving "0" makes the next Awake take the level-mode branch; this purchase does
                // not raise the level.
                PlayerPrefs.SetString(buttonWName + "Unlocked", "0");

                Image_unlocked.sprite = Resources.Load("Image/UI/Button_YellowMain", typeof(Sprite)) as Sprite;

                UnlockedMark.SetActive(false);

                UIPowerDisplay.text = PlayerPrefs.GetString(buttonWName + "_currentWPower");
                LevelPowerDisplay.text = PlayerPrefs.GetInt(buttonWName + "_buttonWLevel").ToString();

                WPower = long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWPower"));
                DataController.Instance.FinalValueSetting(false);
                UIgolds.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonWName + "_currentWCost")));


                UIgolds.color = new Color(225 / 255f, 186 / 255f, 101 / 255f);
                Image_Coin.color = new Color(1f, 1f, 1f, 1f);
                Sample.color = new Color(1f, 1f, 1f);
                unlocked = false;
            }
            else
            {
                Debug.Log("돈이 부족합니다.");
            }
        }



    }




}
