/*
 * Turns pickups into currency: when a collider tagged Mine_Goods enters, the Spine skin name on
 * its SkeletonGraphic picks gold, BP or RP, scaled by the saved Stage, and the pickup is then
 * deactivated.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class MineGoodsScript : MonoBehaviour
{
    static Dictionary<string, int> sz;
    /// <summary>
    /// The tagged collider must carry a SkeletonGraphic; a skin name outside these cases awards
    /// nothing but still hides the pickup.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Mine_Goods")
        {
            SkeletonGraphic SG = col.GetComponent<SkeletonGraphic>();
            switch(SG.Skeleton.Skin.Name)
            {
                case "Gold_Spilt1":
                {
                    // Gold is 1 + Stage² × 0.3, truncated by the cast: Stage 5 gives 1 + 25 × 0.3
                    // = 8.5, so 8.
                    DataController.Instance.AddGold((long)(1f + PlayerPrefs.GetInt("Stage")*PlayerPrefs.GetInt("Stage")*0.3f));
                    break;
                }
                case "Gold_Spilt2":
                {
                    DataController.Instance.AddGold((long)(1f + PlayerPrefs.GetInt("Stage")*PlayerPrefs.GetInt("Stage")*0.3f));
                    break;
                }
                case "Gold_Spilt3":
                {
                    DataController.Instance.AddGold((long)(1f + PlayerPrefs.GetInt("Stage")*PlayerPrefs.GetInt("Stage")*0.3f));
                    break;
                }
                case "BP_Spilt1":
                {
                    // BP and RP grow linearly, so Stage 5 gives 6; a missing Stage key reads as 0
                    // and gives 1.
                    DataController.Instance.AddBp(1 + (long)PlayerPrefs.GetInt("Stage"));
                    break;
                }
                case "BP_Spilt2":
                {
                    DataController.Instance.AddBp(1 + (long)PlayerPrefs.GetInt("Stage"));
                    break;
                }
                case "RP_Spilt1":
                {
                    DataController.Instance.AddRp(1 + (long)PlayerPrefs.GetInt("Stage"));
                    break;
                }
                case "RP_Spilt2":
                {
                    DataController.Instance.AddRp(1 + (long)PlayerPrefs.GetInt("Stage"));
                    break;
                }
            }      
            col.gameObject.SetActive(false);
        }
    }
}
