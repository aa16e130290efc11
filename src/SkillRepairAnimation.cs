/*
 * Rocks its object toward 45° about z and back, forever, with a spring-eased ping-pong iTween
 * started in Awake.
 */
using UnityEngine;
using System.Collections;

public class SkillRepairAnimation : MonoBehaviour {


	// Use this for initialization
	void Awake () 
    {
        iTween.RotateTo(gameObject, iTween.Hash(
            "rotation", new Vector3(0, 0, 45),
            "easeType", iTween.EaseType.spring,
            "loopType", "pingPong",
            "time", 0.5f
            ));
	}

    /// <summary>
    /// Each loop turns to 45° in 0.5 s, waits 0.5 s, turns back to 0° in 0.5 s and waits 0.7 s.
    /// That gives a 1.2 s cycle with a 0.2 s rest, and it never leaves the loop on its own.
    /// </summary>
    IEnumerator RecoverAnimation()
    {
        
        while(true)
        {
            Debug.LogError("Rotate");
            iTween.RotateTo(gameObject, iTween.Hash(
                "rotation", new Vector3(0, 0, 45),
                "time", 0.5f,
                "easetype", iTween.EaseType.linear
                ));

            yield return new WaitForSeconds(0.5f);

            
            iTween.RotateTo(gameObject, iTween.Hash(
                "rotation", new Vector3(0, 0, 0),
                "time", 0.5f,
                "easetype", iTween.EaseType.linear
                ));

            yield return new WaitForSeconds(0.7f);
        }
            
    }
	// Update is called once per frame
	void Update () {
	
	}
}
