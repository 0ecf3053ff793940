using UnityEngine;

/// <summary>
/// Hides its object a moment after it shows, so that its pool reuses it.
/// </summary>
public class ClickEffectObj : MonoBehaviour
{
    public float ShowTime = 0.5f;
    float Timer;

    void Update()
    {
        Timer += Time.deltaTime;
        if (Timer >= ShowTime)
        {
            Timer = 0;
            gameObject.SetActive(false);
        }
    }
}
