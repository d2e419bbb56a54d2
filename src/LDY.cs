/*
 * Every eighth frame, switches the attached UISprite to a different random sprite named ldy1 to
 * ldy10.
 */
using UnityEngine;

public class LDY : MonoBehaviour {
	private int index = 1;

	private int frame;

	void Start () {
        this.index = UnityEngine.Random.Range(1, 11);
	}
	
	void Update () {
		this.frame++;
		if (this.frame >= 8)
		{
			this.frame = 0;
            // A step of 1 to 9, wrapped past 10, never repeats the index; for example, 7+5=12
            // becomes 2.
            this.index += UnityEngine.Random.Range(1, 9 + 1);
            if (this.index > 10)
			{
				this.index -= 10;
			}
			GetComponent<UISprite>().spriteName = "ldy" + this.index;
		}
	}
}
