/*
 * Shows a randomly chosen expression sprite and a matching sound for one second after every fifth
 * click, then hides itself again; the object starts hidden.
 */
using UnityEngine;

public class PlayerExpressionControl : MonoBehaviour {

    AudioControl SE;
    SpriteRenderer Img;
    public UnityEngine.U2D.SpriteAtlas Expression_Atlas;

    float Timer;
    int Num;

    // Use this for initialization
    public void Start () {

        SE = FindObjectOfType<AudioControl>();
        Img = GetComponent<SpriteRenderer>();
        Num = 0;
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	public void Update () {
		// Update runs only while the object is active, so the countdown pauses while it is hidden
		// and the object hides itself once the timer reaches zero.
		if(Timer > 0.0f)
        {
            Timer -= Time.deltaTime;
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

    public void OnClick()
    {
        Num++;
        if(Num >= 5)
        {
            Num = 0;
            // The integer overload excludes the upper bound, so Index is 1 to 4.
            int Index = UnityEngine.Random.Range(1, 5);
            ShowExpression(Index);
        }
    }

    public void ShowExpression(int _Index)
    {
        Timer = 1.0f;
        string Str = _Index.ToString();
        // Pads one digit to two, so 3 becomes "03", and both the sprite and the sound are looked
        // up as "t03".
        if(Str.Length == 1)
        {
            Str = "0" + Str;
        }
        Img.sprite = Expression_Atlas.GetSprite("t" + Str);
        SE.PlayAudio("t" + Str);
        gameObject.SetActive(true);

    }

}
