/*
 * On Start, instantiates prefabEffect once, parents it to this object at local z -10 and plays it;
 * the prefab must carry a SpriteAnimation component.
 */
using UnityEngine;

public class SpriteAnimationControl : MonoBehaviour
{
    public GameObject prefabEffect;
	
	private SpriteAnimation _effect;

	private void Awake()
	{
	}
    private void Start(){
		_effect=Instantiate (prefabEffect).GetComponent<SpriteAnimation>();
		
        _effect.transform.parent = transform;
        _effect.transform.localPosition = new Vector3 (0, 0, -10);
        _effect.Play();
	}
	
		
	private void Update()
	{
	}
} 
