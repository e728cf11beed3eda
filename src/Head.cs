/*
 * Handles trigger contacts of the head object. An enemy contact plays an explosion and a hit sound
 * and ends the game, and a coin contact collects the coin. Touching a "heng" object while
 * Player.headDown is set clears down, which Player reads to send the arrow keys to the leng
 * instead of the head. Both static flags return to true on Start, on game start, on game over and
 * on leaving a "heng" object.
 */
using UnityEngine;
using System.Collections;

public class Head : MonoBehaviour
{
    public static bool up;
    public static bool down;
    public GameObject leng;
    public tk2dSpriteAnimator boom;
    public AudioClip hitSounds;
    public AudioClip coinSounds;

    // Use this for initialization
    void Start()
    {
        up = true;
        down = true;
        // Subscriptions are removed in OnDestroy; otherwise the static events would keep calling a
        // destroyed object.
        GameEventManager.GameStart += GameStart;
        GameEventManager.GameOver += GameOver;
    }

    void OnDestroy()
    {
        GameEventManager.GameStart -= GameStart;
        GameEventManager.GameOver -= GameOver;
    }

    void GameStart()
    {
        up = true;
        down = true;
    }

    void GameOver()
    {
        up = true;
        down = true;
        Player.headDown = true;
        Player.lengUp = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy")
        {
            Debug.Log("enemy");
            StartCoroutine("Boom");
            EffectMusicController.Instance.Play(hitSounds);
        }
        if (other.tag == "heng")
        {
            if (Player.headUp)
            {
                Debug.Log("11");
            }
            if (Player.headDown)
            {
                Debug.Log("11");
                Player.headDown = false;
                Player.lengUp = true;
                down = false;
            }
        }

        if (other.tag == "coin")
        {
            Destroy(other.gameObject);
            EffectMusicController.Instance.Play(coinSounds);
            ButtonScript.coinNUm++;
        }
    }



    IEnumerator Boom()
    {
        boom.gameObject.SetActive(true);
        boom.Play("2");
        GameEventManager.triggerGameOver();
        yield return new WaitForSeconds(0.5f);
        boom.gameObject.SetActive(false);
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "heng")
        {
            up = true;
            down = true;
            Player.lengUp = false;
            Debug.Log("aaa");
            // Puts the leng back at local y -100 and lowers the head by the same amount. For
            // example, leng at -40 gives temp 60, so the leng goes to -100 and the head drops 60.
            if (leng.transform.localPosition.y > -100)
            {
                float temp = leng.transform.localPosition.y + 100;
                leng.transform.localPosition = leng.transform.localPosition - new Vector3(0, temp, 0);
                this.transform.localPosition = this.transform.localPosition - new Vector3(0, temp, 0);
                

            }
           
            
        }
    }


    // Update is called once per frame
    void Update()
    {

    }


}
