using UnityEngine;

public class EffSound : MonoBehaviour
{
    public int destoryNum = 200;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames, not seconds: 200 lasts about 3.3 s at 60 fps. A negative value never
        // destroys.
        if (destoryNum < 0)
        {
            return;
        }
        if (destoryNum == 0)
        {
            Destroy(this.gameObject);
            return;
        }
        destoryNum--;
    }
}
