using UnityEngine;
using System.Collections;

public class LogoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine("wait");
	}

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.2f);
        Application.LoadLevel(1);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
