using UnityEngine;

/// <summary>
/// Spins the object around Z by Speed degrees per frame, so the speed depends on frame rate.
/// </summary>
public class AutoRotate : MonoBehaviour {
    public Quaternion Angle;
    float Angle_Value;
    public float Speed  = -1.5f;
    float timer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        Angle_Value += Speed ;
        Angle = Quaternion.Euler(0, 0, Angle_Value);
        transform.rotation = Angle;
    }
}
