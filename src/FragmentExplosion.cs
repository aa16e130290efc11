/*
 * Spawns n sprite fragments at this object's position after a 0.1 second delay and sends each
 * along a random two-point iTween path. One second after the last fragment is spawned, it destroys
 * every sprite in the list. Textures are used in turn, so fragment i takes textures[i %
 * textures.Length]. The list is created in Awake, so CreateFrames must be run as a coroutine only
 * after Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FragmentExplosion : MonoBehaviour {

	public TextureRegion[] textures;
	private List<Sprite> _fragments;
	public FragmentExplosion ()
	{
	}
	
	public IEnumerator CreateFrames(int n)
	{
		yield return new WaitForSeconds(0.1f);
		for (int i = 0; i < n; i++) {
			Sprite fragment=Sprite.CreateSprite(textures[i%(textures.Length)]);
			_fragments.Add(fragment);
			fragment.transform.parent = transform;
			// Integer Random.Range excludes its upper bound, so the z offset is -1, 0 or 1.
			fragment.transform.position = transform.position + new Vector3(0,0,Random.Range(-1,2));
			// dx falls between -60 and 59 and dy between 20 and 99.
			int dx = Random.Range(-60, 60);
			int dy = Random.Range(20, 100); 
			Vector3[] path = new Vector3[2];
			path [0] = transform.position + new Vector3 (dx, dy, 1);
			// The second point repeats the same horizontal step and drops 80, which makes an arc.
			// For example dx=10 and dy=50 goes to (+10,+50) and then to (+20,+20).
			path [1] = path [0] + new Vector3 (dx, dy - 80, 0);
			iTween.MoveTo (fragment.gameObject, iTween.Hash ("easetype", iTween.EaseType.spring, 
			                                        "path", path, 
			                                        "time", 0.5f
			                                        ));
		}
		yield return new WaitForSeconds(1.0f);

		foreach(Sprite s in _fragments)
		{
			Destroy(s.gameObject);
		}
	}
	
	
	void Awake ()
	{
		_fragments = new List<Sprite>();
	}

	
	void Update ()
	{
		
	}
}
