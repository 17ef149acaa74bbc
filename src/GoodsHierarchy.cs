/*
 * On click, moves this object last among its siblings so it draws on top.
 */
using UnityEngine;

public class GoodsHierarchy : MonoBehaviour
{
    public void _buttonClicked()
    {
        gameObject.transform.SetAsLastSibling();
    }
}
