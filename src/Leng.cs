/*
 * Handles trigger contacts of the leng object. Touching a "heng" object while Player.lengUp is set
 * clears that flag, which stops Player.Update from raising the leng further. Enemy and coin
 * contacts are handled as in Head: the game ends or the coin is collected.
 */
using UnityEngine;
using System.Collections;

public class Leng : MonoBehaviour
{
    public tk2dSpriteAnimator boom;
    public AudioClip hitSounds;
    public AudioClip coinSounds;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "heng")
        {
            if (Player.lengUp)
            {
                Debug.Log("32");
                Player.lengUp = false;
            }
            if (Player.lengDown)
            {
                Debug.Log("55");
            }
        }
        if (other.tag == "enemy")
        {
            Debug.Log("enemy");
            StartCoroutine("Boom");
            EffectMusicController.Instance.Play(hitSounds);
        }

        if (other.tag == "coin")
        {
            Destroy(other.gameObject);
            EffectMusicController.Instance.Play(coinSounds);
            ButtonScript.coinNUm++;
        }
    }

    /// <summary>
    /// Shows the explosion animation, fires game over at once and hides the explosion half a second
    /// later.
    /// </summary>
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
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
