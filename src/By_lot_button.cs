using UnityEngine;
using UnityEngine.UI;

public class By_lot_button : MonoBehaviour
{

    public void By_lot_Rp()
    {
        // Sends the parent's name to the grandparent, where some component is expected to handle
        // RP_Bylot_Button. SendMessage logs an error if no receiver exists.
        gameObject.transform.parent.parent.SendMessage
            ("RP_Bylot_Button", gameObject.transform.parent.name);
    }

    public void By_lot_Bp()
    {
        gameObject.transform.parent.parent.SendMessage
            ("BP_Bylot_Button", gameObject.transform.parent.name);
    }
}
