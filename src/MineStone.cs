/*
 * Turns taps on a mining stone into effects: each accepted tap plays a sound, shakes the stone,
 * shows a spark at the touch point and launches one coin that drifts toward a target chosen by a
 * weighted roll. Sparks and coins come from fixed pools of 10 and 30 child objects, reused by
 * taking the first inactive one. A check flag drops further taps until it is cleared 0.08 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

using Spine.Unity;
using Spine;
using System;

public class MineStone : MonoBehaviour, IPointerDownHandler
{
    SkeletonGraphic SG_MineStone;
    GameObject[] SG_MineGameObjectSpark;
    GameObject[] Goods;
    SkeletonGraphic[] SG_Goods;
    SkeletonGraphic[] SG_MineEffectSpark;

    Vector3 TouchVector3;

    /// <summary>
    /// Relies on the parent's child order: child 4 holds the stone animation, child 5 the ten
    /// sparks, and child 6 the coins starting at its fourth child, so 30 coins need 33 children
    /// there.
    /// </summary>
    private void Awake()
    {
        //스톤의 Rock_Shake animation을 위해 Graphic
        SG_MineStone = this.gameObject.transform.parent.GetChild(4).GetComponent<SkeletonGraphic>();
        //스톤의 Spaks animation Graphic과 gameObj
        SG_MineGameObjectSpark = new GameObject[10];
        SG_MineEffectSpark = new SkeletonGraphic[10];
        //스톤에서 나오는 Goods gameObj Array 30의 degreeSet으로 재화의 비래효과 render
        Goods = new GameObject[30];
        SG_Goods = new SkeletonGraphic[30];

        for (int i =0; i<10; i++)
        {
            SG_MineGameObjectSpark[i] = transform.parent.GetChild(5).GetChild(i).gameObject;
            SG_MineEffectSpark[i] = SG_MineGameObjectSpark[i].GetComponent<SkeletonGraphic>();
        }
        for (int i = 0; i < 30; i++)
        {
            Goods[i] = transform.parent.GetChild(6).GetChild(i+3).gameObject;
            SG_Goods[i] = Goods[i].GetComponent<SkeletonGraphic>();
        }
    }

    public bool check;
    public void OnPointerDown(PointerEventData eventData)
    {        
        // check is set before the work and cleared by delay, so taps within 0.08 s of an accepted
        // one are ignored.
        if(check==false)
        {
            check = true;
            goodsflying();
        }       
    }
    
    GameObject tmpGO; GameObject tmpGO2;

    public GameObject Tartget_G; public GameObject Tartget_B; public GameObject Tartget_R; 
    GameObject TargetTT;
    GameObject[] ddt;
    void delay()
    {
        check = false;
    }

    void goodsflying()
    {      
        // Only touch input is read; the shake and the delayed check reset at the end still run
        // when there is no touch.
        if (Input.touchCount > 0)
        {
            //사운드 
            Audio_SFX.Instance.PlaySound("PickAxe1");

            //Stone position to Viewport
            Touch SetTouch = Input.GetTouch(0);
            Vector3 TouchPos = new Vector3(SetTouch.position.x, SetTouch.position.y, 0);
            TouchVector3 = Camera.main.ScreenToViewportPoint(TouchPos);

            //Raycast
            Ray ray; RaycastHit hit;
            ray = Camera.main.ScreenPointToRay(TouchPos);

            //Spark Animation Ready
            for (int i = 0; i < 10; i++)
            {
                // Takes the first free spark; when all ten are playing, none is started and tmpGO
                // still refers to the spark chosen last.
                if (SG_MineGameObjectSpark[i].activeSelf == false)
                {
                        SG_MineGameObjectSpark[i].SetActive(true);
                        tmpGO = SG_MineGameObjectSpark[i];
                    StartCoroutine(SG_Spark(i));
                    break;
                }
            }

            // Stays null when all thirty coins are flying, so no coin is moved or sent twice.
            ddt = null;
            for (int i = 0; i < 30; i++)
            {
                if (Goods[i].activeSelf == false)
                {                
                    Goods[i].SetActive(true);
                    tmpGO2 = Goods[i];
                    
                    // Range on ints excludes the upper bound, so the roll is 1 to 1000: 1–970
                    // picks the G target (97%), 971–995 the B target (2.5%) and 996–1000 the R
                    // target (0.5%).
                    long random = UnityEngine.Random.Range(1, 1001);
                    //A등급 주화  
                    if (random <= 970)
                    {                        
                        TargetTT = Tartget_G;
                            SG_Goods[i].AnimationState.SetAnimation(0, "Mine_Goods_Rotation", true);
                            // Picks one of three gold skins; the B and R branches each pick one of
                            // two.
                            int goodStonesSkin = UnityEngine.Random.Range(1, 4);         
                            if (goodStonesSkin == 1)
                            {
                                SG_Goods[i].Skeleton.SetSkin("Gold_Spilt1");
                            }
                            else if (goodStonesSkin == 2)
                            {
                                SG_Goods[i].Skeleton.SetSkin("Gold_Spilt2");

                            }
                            else if (goodStonesSkin == 3)
                            {
                                SG_Goods[i].Skeleton.SetSkin("Gold_Spilt3");
                            }                  
                        
                    }
                    // B 
                    else if (random > 970 && random <= 995)
                    {
                        TargetTT = Tartget_B;

                            int goodStonesSkin = UnityEngine.Random.Range(1, 3);
                            if (goodStonesSkin == 1)
                            {
                                SG_Goods[i].Skeleton.SetSkin("BP_Spilt1");
                            }
                            else if (goodStonesSkin == 2)
                            {
                                SG_Goods[i].Skeleton.SetSkin("BP_Spilt2");
                            }
                            SG_Goods[i].AnimationState.SetAnimation(0, "Mine_Goods_Rotation", true);
                       
                    }
                    // R  
                    else if(random > 995)
                    {
                        TargetTT = Tartget_R;

                            int star = UnityEngine.Random.Range(1, 3);
                            if (star == 1)
                            {
                                SG_Goods[i].Skeleton.SetSkin("RP_Spilt1");
                            }
                            else if (star == 2)
                            {
                                SG_Goods[i].Skeleton.SetSkin("RP_Spilt2");
                            }
                            SG_Goods[i].AnimationState.SetAnimation(0, "Mine_Goods_Rotation", true);
                        
                    }

                    // A fresh array per coin, so each running SG_Goodss keeps its own coin and
                    // target pair.
                    ddt = new GameObject[2];
                    ddt[0] = tmpGO2;
                    ddt[1] = TargetTT;
                    break;
                }
            }
            //recttransform고려용
            float clickedX = SetTouch.position.x / Screen.width;    
            float clickedY = SetTouch.position.y / Screen.height;

            // Spark and coin are moved to the touch only when the ray hits a MinePad-tagged
            // collider within 100 units; otherwise both stay active where they last were and no
            // coin flight starts.
            if (Physics.Raycast(ray, out hit, 100.0f))
            {
                Debug.DrawLine(ray.origin, hit.point, Color.red, 0.5f);
                if (hit.collider.CompareTag("MinePad"))
                        {
                    tmpGO.transform.GetComponent<RectTransform>().localPosition = new Vector3(Mathf.Lerp(0, AdjectScreenSiveToRectTransform.ModiScreenWidth, clickedX), Mathf.Lerp(0, 1280, clickedY), 0);
                    if (ddt != null)
                    {
                        tmpGO2.transform.GetComponent<RectTransform>().localPosition = new Vector3(Mathf.Lerp(0, AdjectScreenSiveToRectTransform.ModiScreenWidth, clickedX), Mathf.Lerp(0, 1280, clickedY), 0);

                        StartCoroutine(SG_Goodss(ddt));
                    }

                }
            }
            else
            {
                Debug.DrawLine(ray.origin, TouchVector3, Color.yellow, 0.5f); //must be clicked
            }
        }
        _TouchButton(); //Mine 회전효과
        Invoke("delay", 0.08f);
    }

    /// <summary>
    /// Moves the coin by a fraction Time.deltaTime × 4 of the remaining distance toward its target
    /// every 0.04 s, restarting itself while the coin stays active; at 60 fps that is about 6.7%
    /// per step, so the coin eases in. It ends once something else deactivates the coin.
    /// </summary>
    IEnumerator SG_Goodss(GameObject[] x)
    {
        if (x[0].activeSelf==true)
        {           
                   x[0].GetComponent<RectTransform>().localPosition = Vector3.Lerp(x[0].GetComponent<RectTransform>().localPosition, x[1].GetComponent<RectTransform>().localPosition, Time.deltaTime*4);
        }
        else yield break;
        yield return new WaitForSeconds(0.04f);
        if (x[0].activeSelf == true) StartCoroutine(SG_Goodss(x));
    }

    /// <summary>
    /// Plays MineSpark once and waits for Spine to report completion before deactivating the spark,
    /// which returns it to the free pool.
    /// </summary>
    IEnumerator SG_Spark(int i)
    {
        TrackEntry track = SG_MineEffectSpark[i].AnimationState.SetAnimation(0, "MineSpark", false);
        yield return new WaitForSpineAnimationComplete(track); //Animation wait
        SG_MineGameObjectSpark[i].SetActive(false);
    }

    private void _TouchButton()
    {
        // Gives 1 or 2; the second shake plays on track 1, so it can overlap a shake still playing
        // on track 0.
        int ran = UnityEngine.Random.Range(1, 3);
        if (ran == 1)
        SG_MineStone.AnimationState.SetAnimation(0, "Mine_Shake_1", false);
        else if (ran == 2)
            SG_MineStone.AnimationState.SetAnimation(1, "Mine_Shake_2", false);
    }
}
