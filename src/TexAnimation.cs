/*
 * Frame animation for an NGUI UISprite. Once Time.time passes nextFire, it shows the sprite "ani_"
 * plus the index, advances the index and waits fRate seconds, cycling from 0 to aniCount-1.
 */
using UnityEngine;

public class TexAnimation : MonoBehaviour {

    public float fRate;
    public float nextFire;
    public int aniCount;

    UISprite m_UISprite;
    float fNextTime = 0.0f;
    private int i = 0;



    void Start()
    {
         m_UISprite = this.gameObject.GetComponent<UISprite>();
    }

    void Update()
    {

        // Because the index wraps here, the check below stops playback only when aniCount is 0 or
        // less.
        if (i > aniCount - 1)
        {
            i = 0;
        }

        if (Time.time > nextFire)
        {
            if (i >= aniCount)
            {
                return;
            }
           
                nextFire = Time.time + fRate; //使用fps来确定播放速度
              m_UISprite.spriteName = "ani_" + i;
                i++;
              
        }
      
    }
}
