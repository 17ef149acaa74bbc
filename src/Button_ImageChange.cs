/*
 * Keeps one menu button highlighted at a time. Every button subscribes its reset method to the
 * static Unsellected event. A clicked button highlights itself, then raises the event with its own
 * handler removed, so only the others reset. The button named "Menu_Stat" selects itself on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_ImageChange : MonoBehaviour
{
    Image SP;
    Text tx;
    public GameObject NotOver;
    public GameObject TurretBattleSellet;
    public delegate void HandlerToButton();
    public static event HandlerToButton Unsellected;

    void Awake()
    {
        SP = gameObject.GetComponent<Image>();
        tx = gameObject.GetComponentInChildren<Text>();
        // Every instance subscribes to the shared static event, and unsubscribes when destroyed.
        Unsellected += button_UnClicked;
    }
    void OnDestroy()
    {
        Unsellected -= button_UnClicked;
    }
    private void Start()
    {
        if (gameObject.name == "Menu_Stat")
        {
            button_Clicked();
        }
    }
    /// <summary>
    /// 버튼이 선택되어졌을때
    /// </summary>
    public void button_Clicked()
    {
        // While TurretAI.BattleOn is set, the battle button only shows the NotOver object and
        // stays unselected.
        if (gameObject.name == "Menu_Battle(AI)" && TurretAI.BattleOn)
        {
            NotOver.SetActive(true);
        }
        else
        {
            if (gameObject.name == "Menu_Battle(AI)")
            {
                TurretBattleSellet.SetActive(true);
            }
            SP.sprite = Resources.Load("Image/UI/Button_MenuButtonSellected", typeof(Sprite)) as Sprite;
            tx.color = new Color(0.9411765f, 0.8627451f, 0.8039216f);
            EventCall_UnclickedMenuButton();
        }
    }

    /// <summary>
    /// 선택이 되지 않았을떄
    /// </summary>
    void button_UnClicked()
    {
        SP.sprite = Resources.Load("Image/UI/Button_MenuButtonUnsellected", typeof(Sprite)) as Sprite;
        tx.color = new Color(0.30980393f, 0.2901961f, 0.2901961f);
    }

    public void EventCall_UnclickedMenuButton()
    {
        // Taking this button's handler out first keeps the raise from undoing the highlight just
        // applied; it is added back right after.
        Unsellected -= button_UnClicked;
        Unsellected();
        Unsellected += button_UnClicked;
    }
}
