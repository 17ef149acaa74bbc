/*
 * Polls reachability every 5.4 s from an object kept across scene loads; when offline, it shows
 * the canvas's internet popup and quits the application two seconds later.
 */
using UnityEngine;

public class InternetCheck : MonoBehaviour
{
    GameObject ui_Canvas;
    GameObject popup;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        InvokeRepeating("Checked_Internet", 1.0f, 5.4f);
    }

    void Checked_Internet()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (ui_Canvas == false)
            {
                ui_Canvas = GameObject.Find("UI_Canvas");
                popup = ui_Canvas.transform.Find("Panel_Popup_CheckedInternet").gameObject;
            }
            popup.SetActive(true);
            Invoke("QuitGame", 2.0f);
        }
    }

    public void GOReset()
    {
        // Clearing both makes the next offline check look the canvas and popup up again in
        // whatever scene is loaded.
        ui_Canvas = null;
        popup = null;
    }

    void QuitGame()
    {
        Application.Quit();
    }
}
