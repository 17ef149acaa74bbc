/*
 * Follows Player from an offset of x minus ZO, y plus YO and z minus 27, lerped in LateUpdate
 * after the player has moved. CameraMovingOn, set 2 s after Awake, switches from slow to full
 * speed.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public GameObject Player;
    public float CameraSpeed;
    public float YO;
    public float ZO;
    private Vector3 TargetPos;

    public static bool CameraMovingOn = false;

    void Awake()
    {
        Invoke("GameStartToCameraMovingOn", 2.0f);
    }

    public void GameStartToCameraMovingOn()
    {
        CameraMovingOn = true;
    }

    void LateUpdate()
    {
        if (CameraMovingOn == true)
        {
            TargetPos = new Vector3(Player.transform.position.x - ZO, Player.transform.position.y + YO, Player.transform.position.z - 27);
            transform.position = Vector3.Lerp(transform.position, TargetPos, Time.deltaTime *  CameraSpeed);
        }
        else if (CameraMovingOn == false)
        {
            TargetPos = new Vector3(Player.transform.position.x - ZO, Player.transform.position.y + YO, Player.transform.position.z - 27);
            // Until then the lerp factor is 5% as large: CameraSpeed 2 at 0.02 s a frame gives
            // 0.002 instead of 0.04.
            transform.position = Vector3.Lerp(transform.position, TargetPos, Time.deltaTime * CameraSpeed * 0.05f);
        }
    }
}
