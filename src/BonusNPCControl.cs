/*
 * Slides the bonus NPC in from the right and out to the left. Open moves it from StartPos to
 * EndPos over four seconds at Speed 0.25, waits five seconds there and then calls Close. Close
 * moves it to the mirrored point, after which it is hidden. Hide deactivates the object and
 * restarts BonusControl's countdown, including once at Start.
 */
using UnityEngine;

public class BonusNPCControl : MonoBehaviour
{
    public BonusControl Bonus_Control;
    public AutoRotate Auto_Rotate;

    float Timer;
    float MoveTimer;
    Vector3 StartPos = new Vector3(4.2f, 2.4f, -9f);
    Vector3 EndPos = new Vector3(0, 2.4f, -9);
    float Speed = 0.25f;

    bool IsOpen;
    BGMControl BGM_Control;

    // Use this for initialization
    void Start()
    {
        BGM_Control = FindObjectOfType<BGMControl>();
        Hide();
    }

    public void Open()
    {
        MoveTimer = 0;
        Timer = 0;
        enabled = true;
        gameObject.SetActive(true);

        IsOpen = true;
        Auto_Rotate.enabled = true;

        BGM_Control.SetBGM("黏黏球");
    }

    public void Close()
    {
        IsOpen = false;
        MoveTimer = 0;
        Auto_Rotate.enabled = true;

        BGM_Control.SetBGM("收成頁的音樂");
    }

    public void Hide()
    {
        enabled = false;
        gameObject.SetActive(false);
        Bonus_Control.Reset();
    }

    void FixedUpdate()
    {
        if (IsOpen)
        {
            MoveTimer += Time.deltaTime * Speed;
            // Lerp clamps its factor to 1, so the NPC stays at EndPos while the five-second wait
            // runs.
            transform.position = Vector3.Lerp(StartPos, EndPos, MoveTimer);

            if (MoveTimer >= 1)
            {
                Auto_Rotate.enabled = false;
                Timer += Time.deltaTime;

                if(Timer >= 5)
                {
                    Close();
                }
            }
        }else
        {
            MoveTimer += Time.deltaTime * Speed;
            // The exit starts from EndPos wherever the entry had reached, and ends at x -4.2.
            Vector3 _Pos = new Vector3(-StartPos.x, StartPos.y, StartPos.z);
            transform.position = Vector3.Lerp(EndPos, _Pos, MoveTimer);

            if (MoveTimer >= 1)
            {
                Hide();
            }
        }
    }
}
