using UnityEngine;

/// <summary>
/// Sits on StageStep and shows the stage's progress through its five rounds: one marker a round
/// (its children), the markers up to the current round on and the rest off.
/// </summary>
public class StageProgress : MonoBehaviour
{
    /// <summary>
    /// Set by BattleButton.BattleStart; the next RiseRound then puts the markers back to the first
    /// round and clears it.
    /// </summary>
    public static bool reset;

    // Manager sends it each time RoundNumber is set.
    void RiseRound()
    {
        if (reset == true)
        {
            reset = false;
            FirstReset();
            return;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i <= Manager.Instance.RoundNumber);
        }
    }

    // PlayerAI.RoundReset sends it.
    void FirstReset()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == 0);
        }
    }
}
