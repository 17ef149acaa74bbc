/*
 * Stores its GameObject's name, which must parse as an integer, as Stage.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity; 

public class Stagejump : MonoBehaviour
{
    public void StageJump()
    {
        PlayerPrefs.SetInt("Stage", int.Parse(gameObject.name));
        Debug.Log(Manager.Instance.Stage);
    }
}
