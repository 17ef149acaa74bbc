/*
 * Runs a five-card skin shop whose ownership and equipped skin persist in PlayerPrefs. Awake seeds
 * first-run defaults, caches each card's preview skeleton, restores owned cards, recounts the
 * static bonus and marks the saved skin; Start hands that bonus to DataController. A click either
 * opens the confirmation popup and parks a coroutine until aysC sets a shared flag, after which RP
 * is spent and the card unlocked, or equips an owned card. Equipping first raises HDSellect, so
 * every subscribed instance clears its selection before the chosen card is marked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity; 

/// <summary>
/// Skin shop. The arrays are indexed the same way: 0 Basic, 1 Bioforge, 2 DunkMaster, 3 Lord,
/// 4 WoadKing. Each array must hold at least five entries, and each SkinSet entry must carry the
/// matching object name for its state to load.
/// </summary>
public class Skin_Set : MonoBehaviour
{
    public GameObject PopUpSet;
    /// <summary>
    /// Each card's child at index 1 must carry the SkeletonGraphic used as its preview, and Awake
    /// also compares the card's object name.
    /// </summary>
    public GameObject[] SkinSet;
    /// <summary>
    /// The in-game skeleton; its skin is set to the saved choice on load and after each equip
    /// click.
    /// </summary>
    public SkeletonAnimation InPlayerSkin;
    public GameObject[] Sellected_Frame;
    /// <summary>
    /// Hidden together with the matching cost object once a card counts as owned.
    /// </summary>
    public GameObject[] Riot_icon;
    public GameObject[] Riot_cost;
    /// <summary>
    /// Child i is switched on when card i is equipped, so it needs at least five children in card
    /// order.
    /// </summary>
    public GameObject WeaponViewer;
    public SkeletonGraphic DeffenceSkinViewer;
    /// <summary>
    /// Preview skeletons cached in Awake from SkinSet; Sellect needs all five filled.
    /// </summary>
    SkeletonGraphic[] SG;
    /// <summary>
    /// Per-card equipped flag; equipping a card is skipped while its flag is already true.
    /// </summary>
    public bool[] Sellected;
    /// <summary>
    /// Per-card owned flag, set from PlayerPrefs in Awake or after a confirmed purchase; this class
    /// never clears it.
    /// </summary>
    public bool[] buyed;
    /// <summary>
    /// Sum of owned bonuses: Bioforge 0.1, DunkMaster 0.2, Lord 0.3, WoadKing 0.4, Basic none.
    /// Owning DunkMaster and WoadKing gives 0.2 + 0.4 = 0.6; owning all four gives 1.0.
    /// </summary>
    static float skinPower;
    public delegate void Sellected_FrameHandler();
    /// <summary>
    /// A static event. Every instance subscribes in Awake and unsubscribes when destroyed.
    /// </summary>
    public static event Sellected_FrameHandler HDSellect;
    /// <summary>
    /// Indexed like SkinSet; only entries 1 to 4 are read, since Basic has no purchase path.
    /// </summary>
    public long[] RPcost;
    /// <summary>
    /// Confirmation popup, activated by each click on an unowned paid card.
    /// </summary>
    public GameObject AYS;
    /// <summary>
    /// Set by aysC and cleared by the first waiting coroutine that resumes.
    /// </summary>
    bool AYS_Confirm;
    /// <summary>
    /// Handler of HDSellect: returns all five cards to unselected, with frames off, flags false and
    /// the non-looping Stop animation on track 0. It must run before a new card is marked, or two
    /// cards would show as selected.
    /// </summary>
    void Sellect()
    {
        Sellected_Frame[0].SetActive(false);
        Sellected_Frame[1].SetActive(false);
        Sellected_Frame[2].SetActive(false);
        Sellected_Frame[3].SetActive(false);
        Sellected_Frame[4].SetActive(false);
        Sellected[0] = false;
        Sellected[1] = false;
        Sellected[2] = false;
        Sellected[3] = false;
        Sellected[4] = false;

        SG[0].AnimationState.SetAnimation(0,"Stop",false);
        SG[1].AnimationState.SetAnimation(0,"Stop",false);
        SG[2].AnimationState.SetAnimation(0,"Stop",false);
        SG[3].AnimationState.SetAnimation(0,"Stop",false);
        SG[4].AnimationState.SetAnimation(0,"Stop",false);

    }
    /// <summary>
    /// Order matters: SG is filled before the ownership checks tint it, and skinPower is recounted
    /// before Start pushes it.
    /// </summary>
    void Awake()
    {
        HDSellect += Sellect;

        // First run only, keyed on the Skin entry: Basic is owned and equipped, the other four
        // unowned. Without it Basic would read as unowned, since GetInt returns 0 for a missing
        // key.
        if(!PlayerPrefs.HasKey("Skin"))
        {
            PlayerPrefs.SetString("Skin","Basic");
            PlayerPrefs.SetInt("Basic",1);
            PlayerPrefs.SetInt("Bioforge",0);
            PlayerPrefs.SetInt("DunkMaster",0);
            PlayerPrefs.SetInt("Lord",0);
            PlayerPrefs.SetInt("WoadKing",0);
        }
        SG = new SkeletonGraphic[5];
        SG[0] = SkinSet[0].transform.GetChild(1).GetComponent<SkeletonGraphic>();
        SG[1] = SkinSet[1].transform.GetChild(1).GetComponent<SkeletonGraphic>();
        SG[2] = SkinSet[2].transform.GetChild(1).GetComponent<SkeletonGraphic>();
        SG[3] = SkinSet[3].transform.GetChild(1).GetComponent<SkeletonGraphic>();
        SG[4] = SkinSet[4].transform.GetChild(1).GetComponent<SkeletonGraphic>();
        // The static total outlives a scene, so it is counted again from the owned skins.
        skinPower = 0f;

        // A card counts as owned only when its saved flag is 1 and the card object has the
        // expected name, so a misordered SkinSet shows the card as unowned and adds no bonus.
        // Owned cards get a white tint and lose their cost and icon.
        if(PlayerPrefs.GetInt("Basic") == 1 && SkinSet[0].name == "UI_Darius_Skin_Basic")
        {
            SG[0].color = new Color(1f,1f,1f);
            Riot_cost[0].SetActive(false);
            Riot_icon[0].SetActive(false);

            buyed[0] = true;
        }
        if(PlayerPrefs.GetInt("Bioforge") == 1 && SkinSet[1].name == "UI_Darius_Skin_Bioforge")
        {
            SG[1].color = new Color(1f,1f,1f);
            Riot_cost[1].SetActive(false);
            Riot_icon[1].SetActive(false);

            buyed[1] = true;
            // Plain assignment works here because skinPower was just zeroed and this is the first
            // bonus counted; the later cards add with +=.
            skinPower = 0.1f;
        }
        if(PlayerPrefs.GetInt("DunkMaster") == 1 && SkinSet[2].name == "UI_Darius_Skin_DunkMaster")
        {
            SG[2].color = new Color(1f,1f,1f);
            Riot_cost[2].SetActive(false);
            Riot_icon[2].SetActive(false);

            buyed[2] = true;
            skinPower += 0.2f;
        }
        if(PlayerPrefs.GetInt("Lord") == 1 && SkinSet[3].name == "UI_Darius_Skin_Lord")
        {
            SG[3].color = new Color(1f,1f,1f);
            Riot_cost[3].SetActive(false);
            Riot_icon[3].SetActive(false);

            buyed[3] = true;
            skinPower += 0.3f;
        }
        if(PlayerPrefs.GetInt("WoadKing") == 1 && SkinSet[4].name == "UI_Darius_Skin_WoadKing")
        {
            SG[4].color = new Color(1f,1f,1f);
            Riot_cost[4].SetActive(false);
            Riot_icon[4].SetActive(false);

            buyed[4] = true;
            skinPower += 0.4f;
        }

        // The in-game skin follows the saved name even when the card's name check fails; a saved
        // name outside these five changes nothing.
        switch(PlayerPrefs.GetString("Skin"))
        {
            case "Basic":
            {
                InPlayerSkin.Skeleton.SetSkin("Basic");
                if(SkinSet[0].name == "UI_Darius_Skin_Basic")
                {
                    Sellected_Frame[0].SetActive(true);
                    Sellected[0] = true;
                    
                    SG[0].AnimationState.SetAnimation(0,"Idle",true);
                }
                break;
            }
            case "Bioforge":
            {
                InPlayerSkin.Skeleton.SetSkin("Bioforge");
                if(SkinSet[1].name == "UI_Darius_Skin_Bioforge")
                {
                    Sellected_Frame[1].SetActive(true);
                    Sellected[1] = true;

                    SG[1].AnimationState.SetAnimation(0,"Idle",true);
                }
                break;
            }

            case "DunkMaster":
            {
                InPlayerSkin.Skeleton.SetSkin("DunkMaster");
                if(SkinSet[2].name == "UI_Darius_Skin_DunkMaster")
                {
                    Sellected_Frame[2].SetActive(true);
                    Sellected[2] = true;

                    SG[2].AnimationState.SetAnimation(0,"Idle",true);
                }
                break;
            }
            case "Lord":
            {
                InPlayerSkin.Skeleton.SetSkin("Lord");
                if(SkinSet[3].name == "UI_Darius_Skin_Lord")
                {
                    Sellected_Frame[3].SetActive(true);
                    Sellected[3] = true;

                    SG[3].AnimationState.SetAnimation(0,"Idle",true);        
                }
                break;
            }
            case "WoadKing":
            {
                InPlayerSkin.Skeleton.SetSkin("WoadKing");
                if(SkinSet[4].name == "UI_Darius_Skin_WoadKing")
                {
                    Sellected_Frame[4].SetActive(true);
                    Sellected[4]=true;

                    SG[4].AnimationState.SetAnimation(0,"Idle",true);    
                }
                break;
            }
        }
    }
    void OnDestroy()
    {
        // Without this, the static event would keep calling Sellect on a destroyed instance whose
        // objects are gone.
        HDSellect -= Sellect;
    }
    void Start()
    {
        // Start runs after the Awake of every object active at scene load, so the value passed is
        // the count just rebuilt from PlayerPrefs; FinalValueSetting(false) is called after it is
        // set.
        DataController.Instance.SkinPowerP = skinPower;
        DataController.Instance.FinalValueSetting(false);
    }

    /// <summary>
    /// x is the card object's name. Unowned paid cards go to purchase; anything else goes to the
    /// equip part, Basic included, since it has no purchase branch. Buying does not equip: a second
    /// click after the confirm is needed.
    /// </summary>
    public void ClickToPerchase(string x)
    {
        //구매안한 아이템 구입 부분
        if(!buyed[1] && x=="UI_Darius_Skin_Bioforge")
        {
            // The coroutine waits for aysC. Clicking several cards before confirming starts
            // several waiting coroutines; each confirm releases only the first of them, which
            // clears the flag before the others check it.
            AYS.SetActive(true);
            StartCoroutine(coClickToPerchase(x));
        }
        else if(!buyed[2] && x=="UI_Darius_Skin_DunkMaster")
        {
            AYS.SetActive(true);
            StartCoroutine(coClickToPerchase(x));
        } 
        else if(!buyed[3] && x == "UI_Darius_Skin_Lord")
        {
            AYS.SetActive(true);
            StartCoroutine(coClickToPerchase(x));
        }
        else if(!buyed[4] && x == "UI_Darius_Skin_WoadKing")
        {
            AYS.SetActive(true);
            StartCoroutine(coClickToPerchase(x));
        }

        else
        { 
            //구입한 아이템 착용 부분
            if(x=="UI_Darius_Skin_Basic")
            {
                // Skipped when the card is not owned or already equipped; the switch below runs
                // either way.
                if(buyed[0] && !Sellected[0])
                {
                    PlayerPrefs.SetString("Skin","Basic");
                    // Runs Sellect on every subscribed instance, this one included, so all cards
                    // are cleared before this one is marked. The event has at least this
                    // instance's handler, added in Awake.
                    HDSellect();
                    Sellected_Frame[0].SetActive(true);
                    Sellected[0] = true;

                    SG[0].AnimationState.SetAnimation(0,"Idle",true);

                    DeffenceSkinViewer.Skeleton.SetSkin("Basic");

                    // The static call on WeaponImageSetactiveFasle comes first; then only the
                    // matching WeaponViewer child is switched on here.
                    WeaponImageSetactiveFasle.BoolfasleSet();
                    WeaponViewer.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
            else if(x == "UI_Darius_Skin_Bioforge")
            {
                if(buyed[1] && !Sellected[1])
                {
                    PlayerPrefs.SetString("Skin","Bioforge");
                    HDSellect();
                    Sellected_Frame[1].SetActive(true);
                    Sellected[1] = true;

                    SG[1].AnimationState.SetAnimation(0,"Idle",true);

                    DeffenceSkinViewer.Skeleton.SetSkin("Bioforge");

                    WeaponImageSetactiveFasle.BoolfasleSet();
                    WeaponViewer.transform.GetChild(1).gameObject.SetActive(true);
                }
            }
            else if(x == "UI_Darius_Skin_DunkMaster")
            {
                if(buyed[2] && !Sellected[2])
                {
                    PlayerPrefs.SetString("Skin","DunkMaster");
                    HDSellect();
                    Sellected_Frame[2].SetActive(true);
                    Sellected[2] = true;

                    SG[2].AnimationState.SetAnimation(0,"Idle",true);

                    DeffenceSkinViewer.Skeleton.SetSkin("DunkMaster");

                    WeaponImageSetactiveFasle.BoolfasleSet();
                    WeaponViewer.transform.GetChild(2).gameObject.SetActive(true);
                }
            }
            else if(x == "UI_Darius_Skin_Lord")
            {
                if(buyed[3] && !Sellected[3])
                {
                    PlayerPrefs.SetString("Skin","Lord");
                    HDSellect();
                    Sellected_Frame[3].SetActive(true);
                    Sellected[3] = true;

                    SG[3].AnimationState.SetAnimation(0,"Idle",true);

                    DeffenceSkinViewer.Skeleton.SetSkin("Lord");  

                    WeaponImageSetactiveFasle.BoolfasleSet();
                    WeaponViewer.transform.GetChild(3).gameObject.SetActive(true);      
                }
            }
            else if(x == "UI_Darius_Skin_WoadKing")
            {
                if(buyed[4] && !Sellected[4])
                {
                    PlayerPrefs.SetString("Skin","WoadKing");
                    HDSellect();
                    Sellected_Frame[4].SetActive(true);
                    Sellected[4] = true;

                    SG[4].AnimationState.SetAnimation(0,"Idle",true);  

                    DeffenceSkinViewer.Skeleton.SetSkin("WoadKing");  

                    WeaponImageSetactiveFasle.BoolfasleSet();
                    WeaponViewer.transform.GetChild(4).gameObject.SetActive(true);      
                }
            }


            // Reapplies the saved skin to the in-game skeleton after any equip click. Clicking the
            // already equipped Lord card skips the block above, yet this still calls
            // SetSkin("Lord") and turns its frame and Idle animation on again.
            switch(PlayerPrefs.GetString("Skin"))
            {
                case "Basic":
                {
                    InPlayerSkin.Skeleton.SetSkin("Basic");
                    if(x=="UI_Darius_Skin_Basic")
                    {
                        Sellected_Frame[0].SetActive(true);
                        Sellected[0] = true;
                        
                        SG[0].AnimationState.SetAnimation(0,"Idle",true);
                    }
                    break;
                }
                case "Bioforge":
                {
                    InPlayerSkin.Skeleton.SetSkin("Bioforge");
                    if(x == "UI_Darius_Skin_Bioforge")
                    {
                        Sellected_Frame[1].SetActive(true);
                        Sellected[1] = true;

                        SG[1].AnimationState.SetAnimation(0,"Idle",true);
                    }
                    break;
                }
                case "DunkMaster":
                {
                    InPlayerSkin.Skeleton.SetSkin("DunkMaster");
                    if(x == "UI_Darius_Skin_DunkMaster")
                    {
                        Sellected_Frame[2].SetActive(true);
                        Sellected[2] = true;

                        SG[2].AnimationState.SetAnimation(0,"Idle",true);
                    }
                    break;
                }
                case "Lord":
                {
                    InPlayerSkin.Skeleton.SetSkin("Lord");
                    if(x == "UI_Darius_Skin_Lord")
                    {
                        Sellected_Frame[3].SetActive(true);
                        Sellected[3] = true;

                        SG[3].AnimationState.SetAnimation(0,"Idle",true);        
                    }
                    break;
                }
                case "WoadKing":
                {
                    InPlayerSkin.Skeleton.SetSkin("WoadKing");
                    if(x == "UI_Darius_Skin_WoadKing")
                    {
                        Sellected_Frame[4].SetActive(true);
                        Sellected[4] = true;

                        SG[4].AnimationState.SetAnimation(0,"Idle",true);    
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Only raises the flag; the purchase happens in the coroutine at its next WaitUntil check.
    /// </summary>
    public void aysC()
    {
        AYS_Confirm = true;
    }

    /// <summary>
    /// The wait ends only when AYS_Confirm is true; Unity stops the coroutine if this object is
    /// deactivated or destroyed first. Ownership and RP are checked again after the confirm, so a
    /// card bought meanwhile, or one that costs more than rp, just uses up the confirm with no
    /// change.
    /// </summary>
    IEnumerator coClickToPerchase(string x)
    {
        yield return new WaitUntil(()=>AYS_Confirm == true);
        AYS_Confirm = false;

        if(x=="UI_Darius_Skin_Bioforge")
            {
                if(!buyed[1] && DataController.Instance.rp>=RPcost[1])
                {
                    // Example: rp 500 and RPcost[1] 300 pass the check; SubRp(300) is called, the
                    // card is saved as owned and unlocked, and skinPower rises by 0.1.
                    DataController.Instance.SubRp(RPcost[1]);
                    PlayerPrefs.SetInt("Bioforge",1);
                    SG[1].color = new Color(1f,1f,1f);
                    Riot_cost[1].SetActive(false);
                    Riot_icon[1].SetActive(false);
                    buyed[1] = true;
                    skinPower += 0.1f;
                    // The new total is pushed at once, as Start pushes only once per scene.
                    DataController.Instance.SkinPowerP = skinPower;
                    DataController.Instance.FinalValueSetting(false);
                }
            }
            else if(x == "UI_Darius_Skin_DunkMaster")
            {
                if(!buyed[2] && DataController.Instance.rp>=RPcost[2])
                {
                    DataController.Instance.SubRp(RPcost[2]);
                    PlayerPrefs.SetInt("DunkMaster",1);
                    SG[2].color = new Color(1f,1f,1f);
                    Riot_cost[2].SetActive(false);
                    Riot_icon[2].SetActive(false);
                    buyed[2] = true;
                    skinPower += 0.2f;
                    DataController.Instance.SkinPowerP =skinPower;
                    DataController.Instance.FinalValueSetting(false);
                }
            }
            else if(x == "UI_Darius_Skin_Lord")
            {
                if(!buyed[3] && DataController.Instance.rp>=RPcost[3])
                {
                    DataController.Instance.SubRp(RPcost[3]);
                    PlayerPrefs.SetInt("Lord",1);
                    SG[3].color = new Color(1f,1f,1f);
                    Riot_cost[3].SetActive(false);
                    Riot_icon[3].SetActive(false);
                    buyed[3] = true;
                    skinPower += 0.3f;
                    DataController.Instance.SkinPowerP = skinPower;
                    DataController.Instance.FinalValueSetting(false);
                }
            }
            else if(x == "UI_Darius_Skin_WoadKing")
            {
                if(!buyed[4] && DataController.Instance.rp>=RPcost[4])
                {
                    DataController.Instance.SubRp(RPcost[4]);
                    PlayerPrefs.SetInt("WoadKing",1);
                    SG[4].color = new Color(1f,1f,1f);
                    Riot_cost[4].SetActive(false);
                    Riot_icon[4].SetActive(false);
                    buyed[4] = true;
                     skinPower += 0.4f;
                    DataController.Instance.SkinPowerP = skinPower;
                    DataController.Instance.FinalValueSetting(false);
                }
            }
    }
}
