/*
 * Keeps one background music object alive across scene loads, keyed by the name of its AudioSource
 * clip. When a scene's music object wakes with the same clip as the current one, the newcomer is
 * destroyed so playback carries on; with a different clip, the old object is destroyed and the
 * newcomer takes over.
 */
using UnityEngine;

public class BackMusic : MonoBehaviour
{
    private static BackMusic _instance;
    public static string clipName = "";
    // Use this for initialization
    void Start()
    {

    }

    public static BackMusic instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<BackMusic>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    void Awake() 
    {
        // With no current instance this always takes the else branch, which adopts this object
        // whatever its clip.
        if (clipName != this.GetComponent<AudioSource>().clip.name && _instance != null)
        {
            clipName = this.GetComponent<AudioSource>().clip.name;
            Destroy(_instance.gameObject);
            _instance = null;
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            clipName = this.GetComponent<AudioSource>().clip.name;
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                if (this != _instance)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
