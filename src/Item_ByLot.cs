/*
 * Runs a three-slot item lottery, priced in RP or BP, and saves each slot's result in PlayerPrefs
 * under "Item_Slot_N" and "Item_Slot_N_Tier". A buy button checks the tier price, opens a confirm
 * panel and starts a coroutine that waits for the panel to close. On a yes, the coroutine clears
 * the slot, takes the price, draws a kind and an item index, and passes them to adject_Armor,
 * adject_Weapon or adject_ACC. Those write the slot's keys, DataController values, widgets and
 * shared effect objects. ItemStatusReset zeroes everything and replays the remaining slots through
 * FirstCal, which also restores all slots shortly after Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component whose serialised references are all used directly, with no null tests. The buy
/// flow and the adject methods touch the panels, the slot widgets, Player and the eight effect
/// objects, and they read DataController.Instance, Manager.Instance and Audio_SFX.Instance. All of
/// these must be set up before a button is pressed or FirstCal runs.
/// </summary>
public class Item_ByLot : MonoBehaviour
{
    /// <summary>
    /// Items are saved as the int value of these members, so member order is part of the save data.
    /// The draw ranges and FirstCal's dispatch assume armour at 0–9, weapons at 10–20 and
    /// accessories at 21–32. Inserting, removing or reordering members would make every saved slot
    /// load as a different item.
    /// </summary>
    public enum Item
    {
        // 방어구류
        Cloth_Armor,
        Chain_Vest,
        Wardens_Mail,
        Aegis_of_the_Legion,
        /// <summary>
        /// Armour indices 4–9, from here to Warmogs_Armor, are only reached by tier 2 and higher
        /// draws, because the tier 1 armour pool is 0–3. A saved slot can still bring them back
        /// through FirstCal whatever the current tier is.
        /// </summary>
        Dead_Mans_Plate,
        Locket_of_the_Iron_Solari,
        Steraks_Gage,
        Sunfire_Cape,
        Thornmail,
        Warmogs_Armor,
        //무기류
        Long_Sword,
        /// <summary>
        /// Tier 1 weapon draws cover Long_Sword (10) to Serrated_Dirk (17), so Sheen (14) can
        /// appear from the first tier.
        /// </summary>
        Dorans_Blade,
        Pickaxe,
        Vampiric_Scepter,
        Sheen,
        BF_Sword,
        Caulfields_Warhammer,
        Serrated_Dirk,
        /// <summary>
        /// Infinity_Edge, The_Black_Cleaver and The_Bloodthirster (18–20) lie outside the tier 1
        /// pool and are only drawn from tier 2 on.
        /// </summary>
        Infinity_Edge,
        The_Black_Cleaver,
        The_Bloodthirster,
        // 악세서리류
        Ancient_Coin,
        Nomads_Medalion,
        Spellthiefs_Edge,
        Frostfang,
        Relic_Shield,
        Celestial_Eye,
        /// <summary>
        /// Nomads_Eye (27) and every accessory after it are only drawn at tier 2 or higher.
        /// </summary>
        Nomads_Eye,
        Eye_of_Ascension,
        Eye_of_Frost,
        Eye_of_the_Watchers,
        Targons_Brace,
        Eye_of_the_Aspect
    }

    // 캐릭터확인
    public GameObject Player;
    /// <summary>
    /// Each slot has an image, a name text and an info text. The adject methods choose the set by
    /// comparing SlotName with "Item_Slot_1", "Item_Slot_2" or "Item_Slot_3". Any other string
    /// still writes PlayerPrefs under that name, but it updates no widget and no DataController
    /// field.
    /// </summary>
    public Image Slot1_Item_Image;
    public Text Slot1_Item_Name;
    public Text Slot1_Info;
    public Image Slot2_Item_Image;
    public Text Slot2_Item_Name;
    public Text Slot2_Info;
    public Image Slot3_Item_Image;
    public Text Slot3_Item_Name;
    public Text Slot3_Info;

    /// <summary>
    /// Its active flag is the signal both buy coroutines wait on. They resume once it is inactive,
    /// so whatever closes the panel decides when the purchase is settled, and Yes_bool must already
    /// be set by then.
    /// </summary>
    public GameObject BuyToConfirmPanal;
    /// <summary>
    /// Filled by the buy buttons with the tier price. For example, stage 40 shows "Cost : RP 150"
    /// or "Cost : BP 300".
    /// </summary>
    public Text BuyToConfirmText;

    /// <summary>
    /// Shown when the price can't be paid. This component only ever switches it on; closing it is
    /// left to the popup itself.
    /// </summary>
    public GameObject Popup_Cost_Not_enough;
    public Text Popup_Text;

    /// <summary>
    /// Set by Yes_bool_act and read once after the confirm panel closes. Each coroutine clears it
    /// as soon as it acts on it, so the next purchase needs a fresh yes. If the panel closes while
    /// it is false, the coroutine ends without spending or drawing anything.
    /// </summary>
    private bool Yes_bool;

    /// <summary>
    /// Shared by every green accessory: Relic_Shield, Celestial_Eye, Targons_Brace and
    /// Eye_of_the_Aspect. ACCGreenImage shows the sprite of whichever of them was applied last.
    /// ItemStatusReset switches the object off, and a remaining green accessory switches it on
    /// again during FirstCal.
    /// </summary>
    public GameObject ACCGreenActive;
    public Image ACCGreenImage;
    /// <summary>
    /// Shared by the blue accessories: Spellthiefs_Edge, Frostfang, Eye_of_Frost and
    /// Eye_of_the_Watchers. It is switched on together with an ACC_blueActive 1 message to Player,
    /// and it is switched off in ItemStatusReset together with ACC_blueActive 2.
    /// </summary>
    public GameObject ACCBlueActive;

    //비등장
    public GameObject Serrated_Dirk;
    public GameObject Sheen;
    public GameObject Warmogs_Armor;
    public GameObject Thornmail;
    public GameObject Sunfire_Cape;
    public GameObject Solari;
    public GameObject Dead_Mans_Plate;
    public GameObject Sterak;

    /// <summary>
    /// Cleared by FirstCal for each slot that has a saved item key. This component writes them
    /// nowhere else, so a slot that has been emptied keeps whatever text these hold.
    /// </summary>
    public Text Item_Emptysign1;
    public Text Item_Emptysign2;
    public Text Item_Emptysign3;

    private void Awake()
    {
        // Calls FirstCal once, 0.3 s after Awake, by method name through Invoke, so renaming
        // FirstCal means changing this string. DataController.Instance and the slot widgets have
        // to be usable by then, because FirstCal goes straight into the adject methods.
        Invoke("FirstCal", 0.3f);
    }

    #region 팝업 버튼
    /// <summary>
    /// Public so that a UI button can call it. It only records the choice. The panel still has to
    /// be deactivated separately before the waiting coroutine reads the flag.
    /// </summary>
    public void Yes_bool_act()
    {
        Yes_bool = true;
    }
    #endregion

    //본 스크립트의 함수 
    private void FirstCal()
    {
        // Rebuilds every saved slot from PlayerPrefs. The HasKey test matters: GetInt returns 0
        // for a missing key, and 0 is Cloth_Armor, so without the test an empty slot would come
        // back as a tier 0 Cloth Armor. For a saved slot, the index range picks the adject method
        // and the saved tier is passed back unchanged. For example, index 15 with tier 2 goes to
        // adject_Weapon and sets B.F Sword power to 70*2*2 = 280.
        if (PlayerPrefs.HasKey("Item_Slot_1"))
        {
            Item_Emptysign1.text = string.Empty;
            // Negative saved values also take this branch. adject_Armor has no case for them, so
            // nothing is applied, although the empty sign has already been cleared.
            if (PlayerPrefs.GetInt("Item_Slot_1") <= 9)
            {
                adject_Armor(PlayerPrefs.GetInt("Item_Slot_1"), PlayerPrefs.GetInt("Item_Slot_1_Tier"), "Item_Slot_1");
            }
            else if (PlayerPrefs.GetInt("Item_Slot_1") > 9 && PlayerPrefs.GetInt("Item_Slot_1") <= 20)
            {
                // The adject call rewrites both keys with the values just read, so replaying a
                // slot leaves its save data unchanged.
                adject_Weapon(PlayerPrefs.GetInt("Item_Slot_1"), PlayerPrefs.GetInt("Item_Slot_1_Tier"), "Item_Slot_1");
            }
            else if (PlayerPrefs.GetInt("Item_Slot_1") > 20 && PlayerPrefs.GetInt("Item_Slot_1") <= 32)
            {
                // Only 21–32 reaches adject_ACC. A saved index above 32 passes none of the three
                // tests, so the slot gets no item even though its empty sign was cleared.
                adject_ACC(PlayerPrefs.GetInt("Item_Slot_1"), PlayerPrefs.GetInt("Item_Slot_1_Tier"), "Item_Slot_1");
            }
        }
        // Slots 2 and 3 repeat slot 1's steps with their own keys, tier keys and empty signs. Each
        // slot is tested on its own, so a missing key in one slot doesn't stop the others from
        // loading.
        if (PlayerPrefs.HasKey("Item_Slot_2"))
        {
            Item_Emptysign2.text = string.Empty;
            if (PlayerPrefs.GetInt("Item_Slot_2") <= 9)
            {
                adject_Armor(PlayerPrefs.GetInt("Item_Slot_2"), PlayerPrefs.GetInt("Item_Slot_2_Tier"), "Item_Slot_2");
            }
            else if (PlayerPrefs.GetInt("Item_Slot_2") > 9 && PlayerPrefs.GetInt("Item_Slot_2") <= 20)
            {
                adject_Weapon(PlayerPrefs.GetInt("Item_Slot_2"), PlayerPrefs.GetInt("Item_Slot_2_Tier"), "Item_Slot_2");
            }
            else if (PlayerPrefs.GetInt("Item_Slot_2") > 20 && PlayerPrefs.GetInt("Item_Slot_2") <= 32)
            {
                adject_ACC(PlayerPrefs.GetInt("Item_Slot_2"), PlayerPrefs.GetInt("Item_Slot_2_Tier"), "Item_Slot_2");
            }
        }
        if (PlayerPrefs.HasKey("Item_Slot_3"))
        {
            Item_Emptysign3.text = string.Empty;
            if (PlayerPrefs.GetInt("Item_Slot_3") <= 9)
            {
                adject_Armor(PlayerPrefs.GetInt("Item_Slot_3"), PlayerPrefs.GetInt("Item_Slot_3_Tier"), "Item_Slot_3");
            }
            else if (PlayerPrefs.GetInt("Item_Slot_3") > 9 && PlayerPrefs.GetInt("Item_Slot_3") <= 20)
            {
                adject_Weapon(PlayerPrefs.GetInt("Item_Slot_3"), PlayerPrefs.GetInt("Item_Slot_3_Tier"), "Item_Slot_3");
            }
            else if (PlayerPrefs.GetInt("Item_Slot_3") > 20 && PlayerPrefs.GetInt("Item_Slot_3") <= 32)
            {
                adject_ACC(PlayerPrefs.GetInt("Item_Slot_3"), PlayerPrefs.GetInt("Item_Slot_3_Tier"), "Item_Slot_3");
            }
        }
    }
    /// <summary>
    /// Button handler; SlotName is the PlayerPrefs key of the slot to fill. The price is 75 RP per
    /// tier, where tier is Stage/30 + 1 with integer division: stages 0–29 cost 75, stages 30–59
    /// cost 150, and stage 75 costs 225. Here the price is only compared with
    /// DataController.Instance.rp; SubRp is called in coitemBLRP, after the player confirms.
    /// </summary>
    public void RP_Bylot_Button(string SlotName)
    {
        // An equal amount is enough because the test is >=. The same tier formula appears again in
        // both branches below, so a price change has to be made in all three places.
        if (DataController.Instance.rp >= (Manager.Instance.Stage / 30 + 1) * 75)
        {
            int tier = Manager.Instance.Stage / 30 + 1;
            // The coroutine gets price and tier in one two-element array. x[0] is what SubRp
            // takes, and x[1] is the tier that picks the draw pools and scales every stat as y*y.
            int[] x = new int[2];
            x[0] = tier * 75;
            x[1] = tier;

            // The panel is opened before the coroutine starts, and the order matters. The
            // coroutine waits for the panel to become inactive, so a panel that was still inactive
            // would end the wait at its first check, and the coroutine would then act on whatever
            // Yes_bool held.
            BuyToConfirmPanal.SetActive(true);
            BuyToConfirmText.text = "Do you want to buy?" + "\n" + "Cost : RP " + x[0];
            StartCoroutine(coitemBLRP(x, SlotName));
        }
        else 
        {
            // Not enough RP: the popup shows the full tier price, not the amount missing. For
            // example, at stage 10 it reads "Need Cost : 75 RP" whatever rp holds.
            int tier = Manager.Instance.Stage / 30 + 1;
            int cost = tier * 75;

            Popup_Cost_Not_enough.SetActive(true);
            Popup_Text.text = "Not enough goods" + "\n" + "Need Cost : " + cost + " RP";
        }
    }
    /// <summary>
    /// Runs one RP purchase after the confirm panel closes. The slot is cleared through
    /// ItemStatusReset before any draw, so the duplicate tests and the accessory limit only see the
    /// other two slots. Then x[0] is taken with SubRp, a kind is drawn (1 armour, 2 weapon, 3
    /// accessory), and an index is drawn from that kind's pool for tier x[1]. The chosen adject
    /// method then saves and applies it.
    /// </summary>
    IEnumerator coitemBLRP(int[] x, string SlotName)
    {
        // The condition is checked once per frame with no timeout, so the coroutine stays
        // suspended for as long as the panel stays open.
        yield return new WaitUntil(() => BuyToConfirmPanal.activeSelf == false);
        // If the panel is closed without Yes_bool_act, Yes_bool stays false. The coroutine then
        // ends having taken no RP and changed no slot.
        if (Yes_bool == true)
        {
            #region 사운드 발동 장소
            // The sound plays only on a confirmed purchase, before the slot is cleared and before
            // any item is drawn.
            Audio_SFX.Instance.PlaySound("ItemByLot");
            #endregion 사운드 발동 장소
            // Cleared before the draw, so the flag is false again for the next purchase whichever
            // kind or tier branch runs below.
            Yes_bool = false;
            //중복을 방지
            ItemStatusReset(SlotName);

            // Taken after the slot was cleared and before the draw, so a purchase always replaces
            // what the slot held and is charged at the full tier price.
            DataController.Instance.SubRp(x[0]);
            //1,2,3
            int kinds = Random.Range(1, 4);

            // Limits accessories when another slot already holds one. The else-if chain stops at
            // the first slot in order 1, 2, 3 whose saved index is in 21–32. If that slot is a
            // different slot, the kind is redrawn from 1–2 only. The slot being bought for never
            // matches, since ItemStatusReset has already deleted its key. Slots after the first
            // accessory slot are not looked at.
            if (kinds == 3)
            {
                if (PlayerPrefs.GetInt("Item_Slot_1") >= 21 && PlayerPrefs.GetInt("Item_Slot_1") < 33)
                {
                    if (SlotName != "Item_Slot_1")
                    {
                        kinds = Random.Range(1, 3);
                    }
                    else
                    {
                        // Not reached: ItemStatusReset has already deleted this slot's key.
                        kinds = Random.Range(1, 4);
                    }
                }

                else if (PlayerPrefs.GetInt("Item_Slot_2") >= 21 && PlayerPrefs.GetInt("Item_Slot_2") < 33)
                {
                    if (SlotName != "Item_Slot_2")
                    {
                        kinds = Random.Range(1, 3);
                    }
                    else
                    {
                        kinds = Random.Range(1, 4);
                    }
                }

                else if (PlayerPrefs.GetInt("Item_Slot_3") >= 21 && PlayerPrefs.GetInt("Item_Slot_3") < 33)
                {
                    if (SlotName != "Item_Slot_3")
                    {
                        kinds = Random.Range(1, 3);
                    }
                    else
                    {
                        kinds = Random.Range(1, 4);
                    }
                }
            }

            //방어구의 문
            if (kinds == 1)
            {
                //x[1] tier 1,2
                if (x[1] < 2)
                {
                    // The tier 1 armour pool is 0–3: Cloth_Armor, Chain_Vest, Wardens_Mail and
                    // Aegis_of_the_Legion. If the draw equals any saved slot index, one fresh draw
                    // replaces it, and that second draw is not tested again.
                    int GetKindsFirst = Random.Range(0, 4);//테이어 1에서는 티어0짜리 방어구
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKindsFirst)
                    {
                        GetKindsFirst = Random.Range(0, 4);
                    }

                    // x[1] goes in as the tier, so a tier 1 Chain_Vest gives 50*1*1 = 50 defence
                    // to this slot.
                    adject_Armor(GetKindsFirst, x[1], SlotName);

                }
                else if (x[1] >= 2)
                {
                    // From tier 2 on, all ten armours 0–9 can come up, including the six that
                    // switch on an effect object.
                    int GetKind = Random.Range(0, 10);//티어2에서는 방어구 다 나옴
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKind)
                    {
                        GetKind = Random.Range(0, 10);
                    }

                    // The stat grows with the square of the tier. For example, Wardens_Mail gives
                    // 80*2*2 = 320 at tier 2 and 80*3*3 = 720 at tier 3.
                    adject_Armor(GetKind, x[1], SlotName);
                }

                //무기의 문
            }
            else if (kinds == 2)
            {
                //전역 1에서는 비싼 아템x
                if (x[1] < 2)
                {
                    // The tier 1 weapon pool is 10–17, from Long_Sword to Serrated_Dirk.
                    int GetKindsFirst = Random.Range(10, 18);
                    //슬롯이 동일하면 다시 뽑기
                    while (PlayerPrefs.GetInt("Item_Slot_1") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKindsFirst)
                    {
                        // This loop keeps drawing until the index differs from every saved slot.
                        // It can always finish: there are eight candidates, and at most two other
                        // slots can hold one of them, because this slot's key was deleted by
                        // ItemStatusReset.
                        GetKindsFirst = Random.Range(10, 18);
                    }

                    // Sheen (14) can come from this pool. Its case sets no power value and doesn't
                    // call FinalValueSetting, so only its texts, image and effect object change.
                    adject_Weapon(GetKindsFirst, x[1], SlotName);
                }
                //테이어 2
                else if (x[1] >= 2)
                {
                    // Tier 2 and above widens the weapon pool to 10–20, which adds Infinity_Edge,
                    // The_Black_Cleaver and The_Bloodthirster.
                    int GetKind = Random.Range(10, 21);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKind)
                    {
                        GetKind = Random.Range(10, 18);
                    }

                    // For example, a tier 2 The_Black_Cleaver sets 80*4 = 320 power and 60*4 = 240
                    // health for this slot.
                    adject_Weapon(GetKind, x[1], SlotName);
                }
                //악세의 문
            }
            else if (kinds == 3)
            {
                if (x[1] < 2)
                {
                    // The tier 1 accessory pool is 21–26, from Ancient_Coin to Celestial_Eye. A
                    // clash with a saved index gets one fresh draw.
                    int GetKindsFirst = Random.Range(21, 27);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKindsFirst)
                    {
                        GetKindsFirst = Random.Range(21, 27);
                    }

                    // Accessories write no DataController values. adject_ACC saves the slot's
                    // keys, fills its widgets and, for eight of the twelve, switches on the shared
                    // green or blue object.
                    adject_ACC(GetKindsFirst, x[1], SlotName);
                }
                else if (x[1] >= 2)
                {
                    // Tier 2 and above can draw any of the twelve accessories, 21–32.
                    int GetKind = Random.Range(21, 33);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKind)
                    {
                        GetKind = Random.Range(21, 33);
                    }

                    // For example, a tier 2 draw of 29 lands on Eye_of_Frost, which switches on
                    // ACCBlueActive and sends ACC_blueActive 1 to Player.
                    adject_ACC(GetKind, x[1], SlotName);
                }
            }
        }
    }

    /// <summary>
    /// Does the same as RP_Bylot_Button, but the price is in BP at 150 per tier: stages 0–29 cost
    /// 150 and stages 30–59 cost 300. DataController.Instance.bp is compared here, and SubBp is
    /// called in coitemBLBP after the confirm.
    /// </summary>
    public void BP_Bylot_Button(string SlotName)
    {
        if (DataController.Instance.bp >= (Manager.Instance.Stage / 30 + 1) * 150)
        {
            // Same array layout as the RP path: x[0] is the BP price and x[1] is the tier.
            int tier = Manager.Instance.Stage / 30 + 1;
            int[] x = new int[2];
            x[0] = tier * 150;
            x[1] = tier;

            // As on the RP path, the panel must be active before the coroutine starts so that the
            // wait doesn't end at its first check.
            BuyToConfirmPanal.SetActive(true);
            BuyToConfirmText.text = "Do you want to buy?" + "\n" + "Cost : BP " + x[0];
            StartCoroutine(coitemBLBP(x, SlotName));
        }
        else 
        {
            // The popup again shows the whole price. For example, stage 65 gives tier 3 and "Need
            // Cost : 450 BP".
            int tier = Manager.Instance.Stage / 30 + 1;
            int cost = tier * 150;

            Popup_Cost_Not_enough.SetActive(true);
            Popup_Text.text = "Not enough goods" + "\n" + "Need Cost : " + cost + " BP";
        }
    }
    /// <summary>
    /// Runs the same sequence as coitemBLRP, except that SubBp takes x[0]. The sound, the slot
    /// reset, the accessory limit and the tier pools use the same values, so a change to the
    /// lottery has to be made in both coroutines.
    /// </summary>
    IEnumerator coitemBLBP(int[] x, string SlotName)
    {
        // Nothing is spent here either if the panel closes while Yes_bool is false.
        yield return new WaitUntil(() => BuyToConfirmPanal.activeSelf == false);
        if (Yes_bool == true)
        {
            #region 사운드 발동 장소
            Audio_SFX.Instance.PlaySound("ItemByLot");
            #endregion 사운드 발동 장소
            // Cleared before the draw so that the next purchase needs its own yes.
            Yes_bool = false;
            //중복을 방지
            ItemStatusReset(SlotName);

            // The slot was already reset, so the BP pays for a replacement item, never for an item
            // added on top of the old one.
            DataController.Instance.SubBp(x[0]);
            //1,2,3
            int kinds = Random.Range(1, 4);

            // Accessory limit: the first slot in order 1, 2, 3 whose index is in 21–32 decides. If
            // that slot isn't SlotName, the kind is redrawn with Range(1, 3), which gives armour
            // or weapon only. SlotName's own key is already deleted, so it can never be that slot.
            if (kinds == 3)
            {
                if (PlayerPrefs.GetInt("Item_Slot_1") >= 21 && PlayerPrefs.GetInt("Item_Slot_1") < 33)
                {
                    if (SlotName != "Item_Slot_1")
                    {
                        kinds = Random.Range(1, 3);
                    }
                    else
                    {
                        // The branch that keeps Range(1, 4) needs this slot's saved index, which
                        // ItemStatusReset has already deleted, so it does not run.
                        kinds = Random.Range(1, 4);
                    }
                }

                else if (PlayerPrefs.GetInt("Item_Slot_2") >= 21 && PlayerPrefs.GetInt("Item_Slot_2") < 33)
                {
                    if (SlotName != "Item_Slot_2")
                    {
                        kinds = Random.Range(1, 3);
                    }
                    else
                    {
                        kinds = Random.Range(1, 4);
                    }
                }

                else if (PlayerPrefs.GetInt("Item_Slot_3") >= 21 && PlayerPrefs.GetInt("Item_Slot_3") < 33)
                {
                    if (SlotName != "Item_Slot_3")
                    {
                        kinds = Random.Range(1, 3);
                    }
                    else
                    {
                        kinds = Random.Range(1, 4);
                    }
                }
            }

            //방어구의 문
            if (kinds == 1)
            {
                //x[1] tier 1,2
                if (x[1] < 2)
                {
                    // Tier 1 armour, 0–3 only. A clash with any saved index gets one fresh draw.
                    int GetKindsFirst = Random.Range(0, 4);//테이어 1에서는 티어0짜리 방어구
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKindsFirst)
                    {
                        GetKindsFirst = Random.Range(0, 4);
                    }

                    adject_Armor(GetKindsFirst, x[1], SlotName);

                }
                else if (x[1] >= 2)
                {
                    // Tier 2 and higher: any armour from 0–9.
                    int GetKind = Random.Range(0, 10);//티어2에서는 방어구 다 나옴
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKind)
                    {
                        GetKind = Random.Range(0, 10);
                    }
                    adject_Armor(GetKind, x[1], SlotName);
                }

                //무기의 문
            }
            else if (kinds == 2)
            {
                //전역 1에서는 비싼 아템x
                if (x[1] < 2)
                {
                    // Tier 1 weapons, 10–17. Here a clash with a saved index gets a single fresh
                    // draw through an if, where coitemBLRP uses a while loop.
                    int GetKindsFirst = Random.Range(10, 18);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKindsFirst)
                    {
                        GetKindsFirst = Random.Range(10, 18);
                    }

                    adject_Weapon(GetKindsFirst, x[1], SlotName);
                }
                //테이어 2
                else if (x[1] >= 2)
                {
                    // Tier 2 and higher: weapons 10–20.
                    int GetKind = Random.Range(10, 21);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKind)
                    {
                        GetKind = Random.Range(10, 18);
                    }

                    adject_Weapon(GetKind, x[1], SlotName);
                }
                //악세의 문
            }
            else if (kinds == 3)
            {
                if (x[1] < 2)
                {
                    // Tier 1 accessories, 21–26.
                    int GetKindsFirst = Random.Range(21, 27);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKindsFirst ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKindsFirst)
                    {
                        GetKindsFirst = Random.Range(21, 27);
                    }

                    adject_ACC(GetKindsFirst, x[1], SlotName);
                }
                else if (x[1] >= 2)
                {
                    // Tier 2 and higher: any accessory from 21–32.
                    int GetKind = Random.Range(21, 33);
                    //슬롯이 동일하면 다시 뽑기
                    if (PlayerPrefs.GetInt("Item_Slot_1") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_2") == GetKind ||
                        PlayerPrefs.GetInt("Item_Slot_3") == GetKind)
                    {
                        GetKind = Random.Range(21, 33);
                    }

                    adject_ACC(GetKind, x[1], SlotName);
                }
            }
        }
    }

    /// <summary>
    /// Applies armour index x at tier y to the slot named by SlotName. Each case saves both keys,
    /// sets the slot's DataController values as a constant times y*y, and fills the slot's name,
    /// info and image. It then calls FinalValueSetting(false), and items with an extra effect also
    /// switch on their shared object. Only 0–9 have a case here, so any other value leaves
    /// PlayerPrefs, DataController and the widgets untouched.
    /// </summary>
    private void adject_Armor(int x, int y, string SlotName)
    {
        // x is cast straight to Item, so enum order decides which case runs. For example, 4
        // becomes Dead_Mans_Plate.
        switch ((Item)x)
        {
            case Item.Cloth_Armor:
                // The keys are saved first so that FirstCal can later replay this exact call, at
                // the next start or after another slot is reset.
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // These are assignments, not additions, and each slot owns its own V1, V2 or
                    // V3 field, so this slot's old value is replaced. Cloth Armor gives 30 at tier
                    // 1, 120 at tier 2 and 270 at tier 3.
                    DataController.Instance.RelicsDeffecnceV1 = 30 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Cloth Armor";
                    // The text reads the value back from DataController, so it shows exactly what
                    // was just stored.
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1;
                    // Resources.Load returns null for a path it can't find, and the as-cast then
                    // leaves the image with no sprite. The path must match an asset under a
                    // Resources folder.
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Cloth_Armor", typeof(Sprite)) as Sprite;
                    // A three-argument Color has alpha 1, so this gives opaque white and the
                    // sprite shows in its own colours, whatever tint the image had before.
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 30 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Cloth Armor";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Cloth_Armor", typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 30 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Cloth Armor";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Cloth_Armor", typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                // Runs after the slot's values are stored, so whatever FinalValueSetting computes
                // from them sees the new numbers.
                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Chain_Vest:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Chain Vest gives 50*y*y defence: 50 at tier 1, 200 at tier 2.
                    DataController.Instance.RelicsDeffecnceV1 = 50 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Chain Vest";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Chain_Vest", typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 50 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Chain Vest";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Chain_Vest", typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 50 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Chain Vest";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Chain_Vest", typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Wardens_Mail:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Warden's Mail gives 80*y*y defence: 80 at tier 1, 320 at tier 2.
                    DataController.Instance.RelicsDeffecnceV1 = 80 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Warden's Mail";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Warden's_Mail", typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 80 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Warden's Mail";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Warden's_Mail", typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 80 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Warden's Mail";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Warden's_Mail", typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Aegis_of_the_Legion:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Aegis of the Legion gives 100*y*y defence: 100 at tier 1, 400 at tier 2.
                    DataController.Instance.RelicsDeffecnceV1 = 100 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Aegis of the Legion";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Aegis_of_the_Legion", typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 100 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Aegis of the Legion";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Aegis_of_the_Legion", typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 100 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Aegis of the Legion";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Aegis_of_the_Legion", typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Dead_Mans_Plate:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Dead Man's Plate sets two fields for this slot. At tier 2 it gives 120*4 =
                    // 480 defence and 200*4 = 800 health.
                    DataController.Instance.RelicsDeffecnceV1 = 120 * y * y;
                    DataController.Instance.RelicsHealthV1 = 200 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Dead Man's Plate";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Dead_Man's_Plate", typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 120 * y * y;
                    DataController.Instance.RelicsHealthV2 = 200 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Dead Man's Plate";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Dead_Man's_Plate", typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                    
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 120 * y * y;
                    DataController.Instance.RelicsHealthV3 = 200 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Dead Man's Plate";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Dead_Man's_Plate", typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                    
                }

                DataController.Instance.FinalValueSetting(false);

                #region 비등장
                // The shared object is switched on after FinalValueSetting, and then Player is
                // called by method name. A Player without a Dead_Mans_Plate method makes Unity log
                // an error.
                Dead_Mans_Plate.SetActive(true);
                Player.SendMessage("Dead_Mans_Plate");
                #endregion 비등장
                break;
            case Item.Locket_of_the_Iron_Solari:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Locket of the Iron Solari gives 140*y*y defence: 140 at tier 1, 560 at tier
                    // 2.
                    DataController.Instance.RelicsDeffecnceV1 = 140 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Locket of the Iron Solari";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Locket_of_the_Iron_Solari",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 140 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Locket of the Iron Solari";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Locket_of_the_Iron_Solari",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 140 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Locket of the Iron Solari";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Locket_of_the_Iron_Solari",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                #region 비등장
                // Solari is shared by all three slots. ItemStatusReset turns it off, and only a
                // slot that still holds the Locket turns it back on.
                Solari.SetActive(true);
                #endregion 비등장
                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Steraks_Gage:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Sterak's Gage sets health as 120*y*y and a fractional power value as
                    // 0.03*y*y. At tier 2 that is 480 health and 0.12.
                    DataController.Instance.RelicsHealthV1 = 120 * y * y;
                    DataController.Instance.RelicsPowerP1 = 0.03f * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Sterak's Gage";
                    // The fraction is multiplied by 100 only for the text, so 0.12 is shown as 12%
                    // while the stored value stays 0.12.
                    Slot1_Info.text = "HP : " + DataController.Instance.RelicsHealthV1 +
                        "\n" + "PW : " + (DataController.Instance.RelicsPowerP1 * 100) + "%";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Sterak's_Gage",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsHealthV2 = 120 * y * y;
                    DataController.Instance.RelicsPowerP2 = 0.03f * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Sterak's Gage";
                    Slot2_Info.text = "HP : " + DataController.Instance.RelicsHealthV2 +
                        "\n" + "PW : " + (DataController.Instance.RelicsPowerP2 * 100) + "%";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Sterak's_Gage",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsHealthV3 = 120 * y * y;
                    DataController.Instance.RelicsPowerP3 = 0.03f * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Sterak's Gage";
                    Slot3_Info.text = "HP : " + DataController.Instance.RelicsHealthV3 +
                        "\n" + "PW : " + (DataController.Instance.RelicsPowerP3 * 100) + "%";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Sterak's_Gage",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                #region 비등장
                Sterak.SetActive(true);
                #endregion 비등장
                break;
            case Item.Sunfire_Cape:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    DataController.Instance.RelicsDeffecnceV1 = +120*y * y;
                    // Same defence and health constants as Dead_Man's_Plate. The burn described in
                    // the info text has no stored value here; for the effect, this method only
                    // switches on the Sunfire_Cape object.
                    DataController.Instance.RelicsHealthV1 = 200 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Sunfire_Cape";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1 +
                      "\n" + "HP : " + DataController.Instance.RelicsHealthV1 +
                      "\n" + "When fighting, damage 0.5% of health every time";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Sunfire_Cape",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 120 * y * y;
                    DataController.Instance.RelicsHealthV2 = 200 * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Sunfire_Cape";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2 +
                      "\n" + "HP : " + DataController.Instance.RelicsHealthV2 +
                      "\n" + "When fighting, damage 0.5% of health every time";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Sunfire_Cape",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 120 * y * y;
                    DataController.Instance.RelicsHealthV3 = 200 * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Sunfire_Cape";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3 +
                      "\n" + "HP : " + DataController.Instance.RelicsHealthV3 +
                      "\n" + "When fighting, damage 0.5% of health every time";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Sunfire_Cape",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                #region 비등장
                Sunfire_Cape.SetActive(true);
                #endregion 비등장
                break;
            case Item.Thornmail:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Thornmail gives 140*y*y defence and 120*y*y health: 560 and 480 at tier 2.
                    // The 10% return exists here only as text and as the Thornmail object.
                    DataController.Instance.RelicsDeffecnceV1 = 140 * y * y;
                    DataController.Instance.RelicsHealthV1 = 120 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Thornmail";
                    Slot1_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV1 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV1 +
                        "\n" + "Returns 10% of damage";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Thornmail",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsDeffecnceV2 = 140 * y * y;
                    DataController.Instance.RelicsHealthV2 = 120 * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Thornmail";
                    Slot2_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV2 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV2 +
                        "\n" + "Returns 10% of damage";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Thornmail",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsDeffecnceV3 = 140 * y * y;
                    DataController.Instance.RelicsHealthV3 = 120 * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Thornmail";
                    Slot3_Info.text = "DF : " + DataController.Instance.RelicsDeffecnceV3 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV3 +
                        "\n" + "Returns 10% of damage";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Thornmail",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
              
                DataController.Instance.FinalValueSetting(false);
                #region 비등장
                Thornmail.SetActive(true);
                #endregion 비등장
                break;
            case Item.Warmogs_Armor:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Warmog's Armor gives health only, at 400*y*y: 400 at tier 1, 1600 at tier 2.
                    DataController.Instance.RelicsHealthV1 = 400 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Warmog's Armor";
                    Slot1_Info.text = "HP : " + DataController.Instance.RelicsHealthV1 +
                        "\n" + "When not fighting, recover 0.5% of health every time";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Warmog's_Armor",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsHealthV2 = 400 * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Warmog's Armor";
                    Slot2_Info.text = "HP : " + DataController.Instance.RelicsHealthV2 +
                        "\n" + "When not fighting, recover 0.5% of health every time";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Warmog's_Armor",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsHealthV3 = 400 * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Warmog's Armor";
                    Slot3_Info.text = "HP : " + DataController.Instance.RelicsHealthV3 +
                        "\n" + "When not fighting, recover 0.5% of health every time";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Armor_Item/Warmog's_Armor",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                #region 비등장
                // Switched on for any slot holding the item. A second slot with the same item
                // would switch on the same object.
                Warmogs_Armor.SetActive(true);
                #endregion 비등장
                break;
        }
    }

    /// <summary>
    /// Weapon counterpart of adject_Armor for indices 10–20. It writes the slot's RelicsPower
    /// field, plus health or critical power for some items, as a constant times y*y, then calls
    /// FinalValueSetting(false). Sheen is the exception: it sets no stat and skips
    /// FinalValueSetting. Indices outside 10–20 have no case and change nothing.
    /// </summary>
    private void adject_Weapon(int x, int y, string SlotName)
    {
        switch ((Item)x)
        {
            case Item.Long_Sword:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Long Sword gives 15*y*y power: 15, 60 and 135 at tiers 1 to 3.
                    DataController.Instance.RelicsPowerV1 = 15 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Long Sword";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Long_Sword",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 15 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Long Sword";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Long_Sword",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 15 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Long Sword";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Long_Sword",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Dorans_Blade:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Doran's Blade gives 25*y*y power and 20*y*y health, which is 25 and 20 at
                    // tier 1. This method stores no value for the 5% life steal; it appears only
                    // in the info text.
                    DataController.Instance.RelicsPowerV1 = 25 * y * y;
                    DataController.Instance.RelicsHealthV1 = 20 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Doran's" + "\n" + " Blade";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV1 +
                        "\n" + "life steal : 5%";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Doran's_Blade",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 25 * y * y;
                    DataController.Instance.RelicsHealthV2 = 20 * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Doran's" + "\n" + " Blade";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV2 +
                        "\n" + "life steal : 5%";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Doran's_Blade",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 25 * y * y;
                    DataController.Instance.RelicsHealthV3 = 20 * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Doran's" + "\n" + " Blade";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV3 +
                        "\n" + "life steal : 5%";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Doran's_Blade",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Pickaxe:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Pickaxe gives 40*y*y power: 40 at tier 1, 160 at tier 2.
                    DataController.Instance.RelicsPowerV1 = 40 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Pickaxe";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Pickaxe",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 40 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Pickaxe";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Pickaxe",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 40 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Pickaxe";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Pickaxe",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Vampiric_Scepter:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Vampiric Scepter gives 55*y*y power. As with Doran's Blade, the life steal
                    // exists here only as text.
                    DataController.Instance.RelicsPowerV1 = 55 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Vampiric Scepter";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1 +
                        "\n" + "life steal : 5%";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Vampiric_Scepter",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 55 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Vampiric Scepter";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2 +
                        "\n" + "life steal : 5%";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Vampiric_Scepter",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 55 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Vampiric Scepter";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3 +
                        "\n" + "life steal : 5%";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Vampiric_Scepter",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Sheen:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);


                // Sheen leaves this slot's power fields as they were, which is zero after
                // ItemStatusReset. Its texts describe the effect, but no number is stored for it
                // here.
                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Sheen";
                    Slot1_Info.text = "The first attack after using skill increases by 25%.";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Sheen",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Sheen";
                    Slot2_Info.text = "The first attack after using skill increases by 25%.";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Sheen",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Sheen";
                    Slot3_Info.text = "The first attack after using skill increases by 25%.";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Sheen",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                #region 비등장
                // The Sheen object is the only effect of this case. No FinalValueSetting is
                // called, and none is needed because no stored value changed.
                Sheen.SetActive(true);
                #endregion 비등장
                break;
            case Item.BF_Sword:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // B.F Sword gives 70*y*y power: 70 at tier 2's stages would be 280, 630 at
                    // tier 3.
                    DataController.Instance.RelicsPowerV1 = 70 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "B.F Sword";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/B.F_Sword",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 70 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "B.F Sword";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/B.F_Sword",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 70 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "B.F Sword";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/B.F_Sword",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Caulfields_Warhammer:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Caulfield's Warhammer uses the same 55*y*y power as Vampiric Scepter,
                    // without the life-steal text.
                    DataController.Instance.RelicsPowerV1 = 55 * y * y;
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Caulfield's Warhammer";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Caulfield's_Warhammer",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 55 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Caulfield's Warhammer";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Caulfield's_Warhammer",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 55 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Caulfield's Warhammer";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Caulfield's_Warhammer",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.Serrated_Dirk:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Serrated Dirk gives 65*y*y power. Its kill bonus is not stored here; the
                    // case switches on the Serrated_Dirk object after FinalValueSetting.
                    DataController.Instance.RelicsPowerV1 = 65 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Serrated Dirk";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1 +
                  "\n" + "After killing the enemy, your first attack will add 5% of enemy total health";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Serrated_Dirk",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 65 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Serrated Dirk";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2 +
                  "\n" + "After killing the enemy, your first attack will add 5% of enemy total health";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Serrated_Dirk",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 65 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Serrated Dirk";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3 +
                  "\n" + "After killing the enemy, your first attack will add 5% of enemy total health";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Serrated_Dirk",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                #region 비등장
                Serrated_Dirk.SetActive(true);
                #endregion 비등장
                break;
            case Item.Infinity_Edge:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // Infinity Edge gives 100*y*y power and 6*y*y critical power, shown with a
                    // percent sign. At tier 2 that is 400 and 24%.
                    DataController.Instance.RelicsPowerV1 = 100 * y * y;
                    DataController.Instance.RelicsCriticalPowerP1 = 6 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Infinity Edge";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1 +
                        "\n" + "CP : " + DataController.Instance.RelicsCriticalPowerP1 + "%";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Infinity_Edge",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 100 * y * y;
                    DataController.Instance.RelicsCriticalPowerP2 = +6 * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Infinity Edge";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2 +
                        "\n" + "CP : " + DataController.Instance.RelicsCriticalPowerP2 + "%";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Infinity_Edge",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 100 * y * y;
                    DataController.Instance.RelicsCriticalPowerP3 = 6 * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Infinity Edge";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3 +
                        "\n" + "CP : " + DataController.Instance.RelicsCriticalPowerP3 + "%";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/Infinity_Edge",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.The_Black_Cleaver:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // The Black Cleaver sets power and health for this slot: 80 and 60 at tier 1,
                    // 320 and 240 at tier 2.
                    DataController.Instance.RelicsPowerV1 = 80 * y * y;
                    DataController.Instance.RelicsHealthV1 = 60 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "The Black Cleaver";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV1;
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/The_Black_Cleaver",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 80 * y * y;
                    DataController.Instance.RelicsHealthV2 = 60 * y * y;

                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "The Black Cleaver";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV2;
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/The_Black_Cleaver",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 80 * y * y;
                    DataController.Instance.RelicsHealthV3 = 60 * y * y;

                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "The Black Cleaver";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3 +
                        "\n" + "HP : " + DataController.Instance.RelicsHealthV3;
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/The_Black_Cleaver",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
            case Item.The_Bloodthirster:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // The Bloodthirster gives 100*y*y power. Its 10% life steal is text only in
                    // this method.
                    DataController.Instance.RelicsPowerV1 = 100 * y * y;

                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "The Bloodthirster";
                    Slot1_Info.text = "PW : " + DataController.Instance.RelicsPowerV1 +
                        "\n" + "life steal : 10%";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/The_Bloodthirster",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    DataController.Instance.RelicsPowerV2 = 100 * y * y;
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "The Bloodthirster";
                    Slot2_Info.text = "PW : " + DataController.Instance.RelicsPowerV2 +
                        "\n" + "life steal : 10%";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/The_Bloodthirster",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    DataController.Instance.RelicsPowerV3 = 100 * y * y;
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "The Bloodthirster";
                    Slot3_Info.text = "PW : " + DataController.Instance.RelicsPowerV3 +
                        "\n" + "life steal : 10%";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Attack_Item/The_Bloodthirster",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }

                DataController.Instance.FinalValueSetting(false);
                break;
        }
    }

    /// <summary>
    /// Accessory counterpart for indices 21–32. No case writes a DataController value or calls
    /// FinalValueSetting. Each case saves both keys and fills the slot's widgets, and eight of the
    /// twelve also switch on the shared blue or green object. Ancient_Coin, Nomads_Medalion,
    /// Nomads_Eye and Eye_of_Ascension change only PlayerPrefs and the slot's widgets.
    /// </summary>
    private void adject_ACC(int x, int y, string SlotName)
    {
        switch ((Item)x)
        {
            case Item.Ancient_Coin:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    // The tier appears in the name text, but the accessory's info text is the same
                    // at every tier.
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Ancient Coin";
                    Slot1_Info.text = "25% increase in the amount of gold when running the application";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Ancient_Coin",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Ancient Coin";
                    Slot2_Info.text = "25% increase in the amount of gold when running the application";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Ancient_Coin",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Ancient Coin";
                    Slot3_Info.text = "25% increase in the amount of gold when running the application";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Ancient_Coin",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                break;
            case Item.Nomads_Medalion:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Nomad's Medalion";
                    Slot1_Info.text = "50% increase in the amount of gold when running the application";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Nomad's_Medalion",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Nomad's Medalion";
                    Slot2_Info.text = "50% increase in the amount of gold when running the application";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Nomad's_Medalion",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Nomad's Medalion";
                    Slot3_Info.text = "50% increase in the amount of gold when running the application";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Nomad's_Medalion",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                break;
            case Item.Spellthiefs_Edge:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Spellthief's Edge";
                    // The stage multiplier and the percentage in this text are fixed strings.
                    // Nothing in this method computes them from y or Stage.
                    Slot1_Info.text = "When used stack gains gold (Stage x 25), " +
                        "increases attack power (3%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Spellthief's_Edge",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Spellthief's Edge";
                    Slot2_Info.text = "When used stack gains gold (Stage x 25), " +
                        "increases attack power (3%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Spellthief's_Edge",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Spellthief's Edge";
                    Slot3_Info.text = "When used stack gains gold (Stage x 25), " +
                        "increases attack power (3%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Spellthief's_Edge",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                #region 비등장
                // Blue accessory: the shared object is switched on and Player receives
                // ACC_blueActive with 1. ItemStatusReset later sends 2 and switches the object off
                // again.
                ACCBlueActive.SetActive(true);
                Player.SendMessage("ACC_blueActive", 1);
                #endregion 비등장
                break;
            case Item.Frostfang:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Frostfang";
                    Slot1_Info.text = "When used stack gains gold (Stage x 50), " +
                        "increases attack power (6%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Frostfang",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Frostfang";
                    Slot2_Info.text = "When used stack gains gold (Stage x 50), " +
                        "increases attack power (6%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Frostfang",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Frostfang";
                    Slot3_Info.text = "When used stack gains gold (Stage x 50), " +
                        "increases attack power (6%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Frostfang",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                #region 비등장
                ACCBlueActive.SetActive(true);
                Player.SendMessage("ACC_blueActive", 1);
                #endregion 비등장
                break;
            case Item.Relic_Shield:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Relic Shield";
                    Slot1_Info.text = "When killing enemies recovery health point (2%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Relic_Shield",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Relic Shield";
                    Slot2_Info.text = "When killing enemies recovery health point (2%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Relic_Shield",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Relic Shield";
                    Slot3_Info.text = "When killing enemies recovery health point (2%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Relic_Shield",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                // Green accessory: the shared green image takes this item's sprite, so it shows
                // the green accessory applied last.
                ACCGreenActive.SetActive(true);
                ACCGreenImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Relic_Shield",
                        typeof(Sprite)) as Sprite;
                break;
            case Item.Celestial_Eye:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Celestial Eye";
                    Slot1_Info.text = "When killing enemies recovery health point (4%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Celestial_Eye",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Celestial Eye";
                    Slot2_Info.text = "When killing enemies recovery health point (4%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Celestial_Eye",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Celestial Eye";
                    Slot3_Info.text = "When killing enemies recovery health point (4%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Celestial_Eye",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                ACCGreenActive.SetActive(true);
                ACCGreenImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Celestial_Eye",
                        typeof(Sprite)) as Sprite;
                break;
            case Item.Nomads_Eye:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Nomad's Eye";
                    Slot1_Info.text = "75% increase in the amount of gold when running the application";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Nomad's_Eye",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Nomad's Eye";
                    Slot2_Info.text = "75% increase in the amount of gold when running the application";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Nomad's_Eye",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Nomad's Eye";
                    Slot3_Info.text = "75% increase in the amount of gold when running the application";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Nomad's_Eye",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                break;
            case Item.Eye_of_Ascension:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Eye of Ascension";
                    Slot1_Info.text = "100% increase in the amount of gold when running the application";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Ascension",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Eye of Ascension";
                    Slot2_Info.text = "100% increase in the amount of gold when running the application";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Ascension",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Eye of Ascension";
                    Slot3_Info.text = "100% increase in the amount of gold when running the application";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Ascension",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                break;
            case Item.Eye_of_Frost:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Eye of Frost";
                    // Eye of Frost is a tier 2 and higher blue accessory with larger numbers in
                    // its text. It triggers the same two blue-effect calls as Spellthiefs_Edge.
                    Slot1_Info.text = "When used stack gains gold (Stage x 300), " +
                        "increases attack power (9%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Frost",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Eye of Frost";
                    Slot2_Info.text = "When used stack gains gold (Stage x 300), " +
                        "increases attack power (9%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Frost",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Eye of Frost";
                    Slot3_Info.text = "When used stack gains gold (Stage x 300), " +
                        "increases attack power (9%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Frost",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                #region 비등장
                ACCBlueActive.SetActive(true);
                Player.SendMessage("ACC_blueActive", 1);
                #endregion 비등장
                break;
            case Item.Eye_of_the_Watchers:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Eye of the Watchers";
                    // Eye of the Watchers has the largest blue-accessory numbers in its text and
                    // makes the same calls as the other blue accessories.
                    Slot1_Info.text = "When used stack gains gold (Stage x 400), " +
                        "increases attack power (12%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Watchers",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Eye of the Watchers";
                    Slot2_Info.text = "When used stack gains gold (Stage x 400), " +
                        "increases attack power (12%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Watchers",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Eye of the Watchers";
                    Slot3_Info.text = "When used stack gains gold (Stage x 400), " +
                        "increases attack power (12%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Watchers",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                #region 비등장
                ACCBlueActive.SetActive(true);
                Player.SendMessage("ACC_blueActive", 1);
                #endregion 비등장
                break;
            case Item.Targons_Brace:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Targons Brace";
                    Slot1_Info.text = "When killing enemies recovery health point (8%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Targon's_Brace",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Targons Brace";
                    Slot2_Info.text = "When killing enemies recovery health point (8%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Targon's_Brace",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Targons Brace";
                    Slot3_Info.text = "When killing enemies recovery health point (8%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Targon's_Brace",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                #region 비등장
                ACCGreenActive.SetActive(true);
                // Targon's Brace replaces the shared green sprite just as the other green
                // accessories do.
                ACCGreenImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Targon's_Brace",
                        typeof(Sprite)) as Sprite;
                #endregion 비등장
                break;
            case Item.Eye_of_the_Aspect:
                PlayerPrefs.SetInt(SlotName, x);
                PlayerPrefs.SetInt(SlotName + "_Tier", y);

                if (SlotName == "Item_Slot_1")
                {
                    Slot1_Item_Name.text = "Tier : " + y + "\n" + "Eye_of_the_Aspect";
                    Slot1_Info.text = "When killing enemies recovery health point (10%)";
                    Slot1_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Aspect",
                        typeof(Sprite)) as Sprite;
                    Slot1_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_2")
                {
                    Slot2_Item_Name.text = "Tier : " + y + "\n" + "Eye_of_the_Aspect";
                    Slot2_Info.text = "When killing enemies recovery health point (10%)";
                    Slot2_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Aspect",
                        typeof(Sprite)) as Sprite;
                    Slot2_Item_Image.color = new Color(1, 1, 1);
                }
                else if (SlotName == "Item_Slot_3")
                {
                    Slot3_Item_Name.text = "Tier : " + y + "\n" + "Eye_of_the_Aspect";
                    Slot3_Info.text = "When killing enemies recovery health point (10%)";
                    Slot3_Item_Image.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Aspect",
                        typeof(Sprite)) as Sprite;
                    Slot3_Item_Image.color = new Color(1, 1, 1);
                }
                #region 비등장
                ACCGreenActive.SetActive(true);
                // Eye of the Aspect is the last enum member (32) and is reached only by tier 2 and
                // higher accessory draws.
                ACCGreenImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Aspect",
                        typeof(Sprite)) as Sprite;
                #endregion 비등장
                break;
        }
    }
    /// <summary>
    /// Clears one slot and rebuilds the equipment state from the slots that remain. Effect objects
    /// are shared, and each slot's values sit in its own DataController fields, so this method
    /// doesn't undo one item. It deletes the slot's keys, switches every effect object off, zeroes
    /// all three slots' fields and resets Move, then lets FirstCal replay the other saved slots.
    /// </summary>
    private void ItemStatusReset(string SlotName)
    {
        // Both keys are deleted before FirstCal runs, so the replay skips this slot. The
        // coroutine's later duplicate tests and accessory limit then read this slot as missing.
        PlayerPrefs.DeleteKey(SlotName);
        PlayerPrefs.DeleteKey(SlotName + "_Tier");

        #region 비등장
        // All eight objects are switched off whatever this slot held. A slot that still holds one
        // of these items switches its object back on during FirstCal.
        Dead_Mans_Plate.SetActive(false);
        Solari.SetActive(false);
        Sterak.SetActive(false);
        Sunfire_Cape.SetActive(false);
        Thornmail.SetActive(false);
        Warmogs_Armor.SetActive(false);
        Sheen.SetActive(false);
        Serrated_Dirk.SetActive(false);
        // Sent on every reset, even when no blue accessory was equipped. A remaining blue
        // accessory sends 1 again during FirstCal.
        Player.SendMessage("ACC_blueActive", 2);
        #endregion 비등장
        ACCBlueActive.SetActive(false);
        ACCGreenActive.SetActive(false);
        // Move is rebuilt from the saved character value as 2 + 2*value, so 0.5 gives 3, and a
        // missing key gives 2 because GetFloat returns 0. FirstCal doesn't touch Move.
        DataController.Instance.Move = 2 + 2 * PlayerPrefs.GetFloat("Char_Move_currentCValue");
        // Every field of every slot is zeroed, including the defence, health, critical-percent and
        // moving P fields that no case here sets. FirstCal writes back the fields that a remaining
        // slot's item needs.
        DataController.Instance.RelicsPowerV1 = 0;
        DataController.Instance.RelicsPowerV2 = 0;
        DataController.Instance.RelicsPowerV3 = 0;
        DataController.Instance.RelicsPowerP1 = 0;
        DataController.Instance.RelicsPowerP2 = 0;
        DataController.Instance.RelicsPowerP3 = 0;
        DataController.Instance.RelicsDeffecnceV1 = 0;
        DataController.Instance.RelicsDeffecnceV2 = 0;
        DataController.Instance.RelicsDeffecnceV3 = 0;
        DataController.Instance.RelicsDeffecnceP1 = 0;
        DataController.Instance.RelicsDeffecnceP2 = 0;
        DataController.Instance.RelicsDeffecnceP3 = 0;
        DataController.Instance.RelicsHealthV1 = 0;
        DataController.Instance.RelicsHealthV2 = 0;
        DataController.Instance.RelicsHealthV3 = 0;
        DataController.Instance.RelicsHealthP1 = 0;
        DataController.Instance.RelicsHealthP2 = 0;
        DataController.Instance.RelicsHealthP3 = 0;
        DataController.Instance.RelicsCriticalPowerP1 = 0;
        DataController.Instance.RelicsCriticalPowerP2 = 0;
        DataController.Instance.RelicsCriticalPowerP3 = 0;
        DataController.Instance.RelicsCriticalPercentP1 = 0;
        DataController.Instance.RelicsCriticalPercentP2 = 0;
        DataController.Instance.RelicsCriticalPercentP3 = 0;
        DataController.Instance.RelicsMovingP1 = 0;
        DataController.Instance.RelicsMovingP2 = 0;
        DataController.Instance.RelicsMovingP3 = 0;

        // Rebuilds the remaining slots. Their keys are rewritten with the same values, and
        // FinalValueSetting is called for each armour or weapon restored but Sheen, and once more
        // here so the zeroed values count even when none is left.
        FirstCal();
        DataController.Instance.FinalValueSetting(false);
    }
}
