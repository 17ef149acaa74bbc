using UnityEngine;

/// <summary>
/// Sits on the weapon viewer. BoolfasleSet hides every weapon image in it (all its children)
/// before Skin_Set or Button_WeaponUsing shows the one they want.
/// </summary>
public class WeaponImageSetactiveFasle : MonoBehaviour
{
    static WeaponImageSetactiveFasle instance;

    void Awake()
    {
        instance = this;
    }

    public static void BoolfasleSet()
    {
        for (int i = 0; i < instance.transform.childCount; i++)
        {
            instance.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
