/*
 * Shows the player's rank, read as an integer from the PlayerPrefs key "Tier", on a stats panel
 * and, after a won battle, in a popup. Awake fills the stats text and image once at load.
 * BattleClear opens the popup, fills it and refreshes the stats panel from the same value, then
 * starts co_battlewin. co_battlewin spins the popup image one full turn and hides the popup a
 * second later. Values 2 to 10 map to Bronze 3 through Gold 1; 1 and any other value leave both
 * displays as they are.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleTier_Manager : MonoBehaviour
{
    /// <summary>
    /// Stats panel label and icon. Awake and BattleClear both write them, and only these two get
    /// the white tint and native size.
    /// </summary>
    public Text Stat_tierText;
    public Image Stat_tierImage;

    /// <summary>
    /// Popup root, shown at the start of BattleClear and hidden by co_battlewin once the spin and
    /// its one-second pause end.
    /// </summary>
    public GameObject tierCheck_Popup;
    public Text Popup_tierText;
    /// <summary>
    /// Popup icon: it gets a new sprite per rank and is the object co_battlewin rotates.
    /// </summary>
    public Image Popup_tirImage;
    /// <summary>
    /// Current Y rotation of the popup icon in degrees, counted up by co_battlewin and set back to
    /// 0 when the turn is done.
    /// </summary>
    float ti;

    /// <summary>
    /// Runs once at load. Without a "Tier" key nothing is changed, so the panel keeps whatever the
    /// scene gives it.
    /// </summary>
    void Awake()
    {
        //Persistent에 Tier에 대한 데이터가 있을떄
        if (PlayerPrefs.HasKey("Tier") == true)
        {
            //Tier값에 따른 분류
            switch (PlayerPrefs.GetInt("Tier"))
            {
                //default(or일단 게임을 시작)
                case (1):
                    // Tier 1, like any value outside 2 to 10, leaves the panel untouched.
                    break;

                //Bronze 3
                case (2):
                    // Each rank case sets the label, loads the matching sprite from a Resources
                    // folder, resets the tint to opaque white and resizes the image to the
                    // sprite's pixel size. If no Sprite exists at that path, the as cast yields
                    // null and the image is left without a sprite.
                    Stat_tierText.text = "Bronze 3";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/bronze_3", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //Bronze 2
                case (3):
                    Stat_tierText.text = "Bronze 2";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/bronze_2", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //Bronze 1
                case (4):
                    Stat_tierText.text = "Bronze 1";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/bronze_1", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //silver3
                case (5):
                    Stat_tierText.text = "Silver 3";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/silver_3", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //silver2
                case (6):
                    Stat_tierText.text = "Silver 2";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/silver_2", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //silver1
                case (7):
                    Stat_tierText.text = "Silver 1";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/silver_1", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //Gold 3
                case (8):
                    Stat_tierText.text = "Gold 3";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/gold_3", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //Gold 2
                case (9):
                    Stat_tierText.text = "Gold 2";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/gold_2", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
                //Gold 1
                case (10):
                    Stat_tierText.text = "Gold 1";
                    Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/gold_1", typeof(Sprite)) as Sprite;
                    Stat_tierImage.color = new Color(1, 1, 1);
                    Stat_tierImage.SetNativeSize();
                    break;
            }
        }
        else
        {
            //do nothing
        }
    }

    /// <summary>
    /// Called when a battle is won. It reads "Tier" twice, once per display. If the key is missing,
    /// GetInt returns 0, so neither switch matches and the popup opens with its previous text and
    /// icon.
    /// </summary>
    public void BattleClear()
    {
        //티어 확인 창
        tierCheck_Popup.SetActive(true);

        //Tier값에 따른 분류
        switch (PlayerPrefs.GetInt("Tier"))
        {
            //default(or일단 게임을 시작)
            case (1):
                break;

            //Bronze 3
            case (2):
                // The popup only gets text and sprite, without the tint reset or native sizing the
                // stats panel receives, so it keeps its existing size and color.
                Popup_tierText.text = "Bronze 3";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/bronze_3", typeof(Sprite)) as Sprite;
                break;
            //Bronze 2
            case (3):
                Popup_tierText.text = "Bronze 2";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/bronze_2", typeof(Sprite)) as Sprite;
                break;
            //Bronze 1
            case (4):
                Popup_tierText.text = "Bronze 1";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/bronze_1", typeof(Sprite)) as Sprite;
                break;
            //silver3
            case (5):
                Popup_tierText.text = "Silver 3";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/silver_3", typeof(Sprite)) as Sprite;
                break;
            //silver2
            case (6):
                Popup_tierText.text = "Silver 2";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/silver_2", typeof(Sprite)) as Sprite;
                break;
            //silver1
            case (7):
                Popup_tierText.text = "Silver 1";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/silver_1", typeof(Sprite)) as Sprite;
                break;
            //Gold 3
            case (8):
                Popup_tierText.text = "Gold 3";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/gold_3", typeof(Sprite)) as Sprite;
                break;
            //Gold 2
            case (9):
                Popup_tierText.text = "Gold 2";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/gold_2", typeof(Sprite)) as Sprite;
                break;
            //Gold 1
            case (10):
                Popup_tierText.text = "Gold 1";
                Popup_tirImage.sprite = Resources.Load("Image/UI/Tier/gold_1", typeof(Sprite)) as Sprite;
                break;
        }

        //Tier값에 따른 분류
        switch (PlayerPrefs.GetInt("Tier"))
        {
            //default(or일단 게임을 시작)
            case (1):
                break;

            //Bronze 3
            case (2):
                // Same mapping as Awake, so a rank changed since load also shows on the stats
                // panel.
                Stat_tierText.text = "Bronze 3";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/bronze_3", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //Bronze 2
            case (3):
                Stat_tierText.text = "Bronze 2";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/bronze_2", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //Bronze 1
            case (4):
                Stat_tierText.text = "Bronze 1";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/bronze_1", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //silver3
            case (5):
                Stat_tierText.text = "Silver 3";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/silver_3", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //silver2
            case (6):
                Stat_tierText.text = "Silver 2";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/silver_2", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //silver1
            case (7):
                Stat_tierText.text = "Silver 1";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/silver_1", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //Gold 3
            case (8):
                Stat_tierText.text = "Gold 3";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/gold_3", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //Gold 2
            case (9):
                Stat_tierText.text = "Gold 2";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/gold_2", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
            //Gold 1
            case (10):
                Stat_tierText.text = "Gold 1";
                Stat_tierImage.sprite = Resources.Load("Image/UI/Tier/gold_1", typeof(Sprite)) as Sprite;
                Stat_tierImage.color = new Color(1, 1, 1);
                Stat_tierImage.SetNativeSize();
                break;
        }
        // The spin starts after both displays are filled, so the popup turns while already showing
        // the current rank.
        StartCoroutine(co_battlewin());
    }

    IEnumerator co_battlewin()
    {
        // Adds 4 degrees each frame: going from 0 to 360 takes 90 frames, about 1.5 s at 60 frames
        // a second, and ends face-on again.
        while (ti < 360f)
        {
            ti = ti + 4;
            Popup_tirImage.transform.eulerAngles = new Vector3(0f, ti, 0f);
            yield return null;
        }
        // Reset so the next BattleClear starts its spin from 0 instead of skipping the loop.
        ti = 0;

        // Holds the finished popup on screen one more second before hiding it.
        yield return new WaitForSeconds(1);

        tierCheck_Popup.SetActive(false);
    }
}
