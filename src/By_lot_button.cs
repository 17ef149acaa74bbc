using UnityEngine;
using UnityEngine.UI;

public class By_lot_button : MonoBehaviour
{

    public void By_lot_Rp()
    {
        // Sends the slot's name (the parent's) to Item_ByLot on the grandparent.
        gameObject.transform.parent.parent.SendMessage
            ("RP_Bylot_Button", gameObject.transform.parent.name);
    }

    public void By_lot_Bp()
    {
        gameObject.transform.parent.parent.SendMessage
            ("BP_Bylot_Button", gameObject.transform.parent.name);
    }
}
