using UnityEngine;

public class LDY : MonoBehaviour {
	private int index = 1;

	private int num;

	void Start () {
        this.index = UnityEngine.Random.Range(1, 11);
	}
	
	void Update () {
		this.num++;
		if (this.num >= 8)
		{
			this.num = 0;
            // Step is 1 to 9, never 10, so the frame always changes.
            this.index += UnityEngine.Random.Range(1, 9 + 1);
            if (this.index > 10)
			{
				this.index -= 10;
			}
			base.GetComponent<UISprite>().spriteName = "ldy" + this.index;
		}
	}
}
