/*
 * Drives an enemy that slides down its local y axis each frame and adds the travelled amount to
 * distance. Hurt takes damage off a life of 100. While life stays at zero or above, BloodShow
 * shows a life bar coloured by the remaining life, plays a hit animation and restarts the fades;
 * the end of blood1's fade hides the blood object. Once life drops below zero, Hurt plays a sound
 * and places a death effect from DeviceZombieControl at the zombie. It then calls DestroyZombie
 * and removes the zombie from the controller's list for its deviceType. Init restores scale, life,
 * speed and distance for a reused instance.
 */
using UnityEngine;

public class DeviceZombie : BaseMonoBehaviour
{	
	public GameObject blood;
	
	private Sprite _blood1;
	
	private Sprite _blood2;
	
	private SpriteAnimation _beAttacked;
	
	private SlowDisappear _blood1Disappear;
	
	private SlowDisappear _blood2Disappear;
	
	public float _life = 100f;
	
	public float _speed = 20f;
	
	private float _distance;
	
	private GameObject dead;
	
	private int count = 0;
	
	/// <summary>
	/// Each blood part is found by child name under blood on first use and cached; if the child is
	/// missing, Find returns null and GetComponent throws NullReferenceException.
	/// </summary>
	private Sprite blood1 {
		get {
			if (_blood1 == null) {
				_blood1 = blood.transform.Find ("Blood1").GetComponent<Sprite> ();
			}
			return _blood1;
		}
	}
	
	private string _deviceType;

	public string deviceType {
		get {
			return _deviceType;
		}
		set {
			_deviceType = value;
		}
	}
	
	public float distance {
		get {
			return _distance;
		}
		set {
			_distance = value;	
		}
	}
	
	public float speed {
		get {
			return _speed;
		}
		set {
			_speed = value;
		}
	}
	
	private Sprite blood2 {
		get {
			if (_blood2 == null) {
				_blood2 = blood.transform.Find ("Blood2").GetComponent<Sprite> ();
			}			
			return _blood2;
		}
	}
	
	private SpriteAnimation beAttacked {
		get {
			if (_beAttacked == null) {
				_beAttacked = blood.transform.Find ("BeAttacked").GetComponent<SpriteAnimation> ();
			}
			return _beAttacked;
		}
	}
	
	private SlowDisappear blood1Disappear {
		get {
			if (_blood1Disappear == null) {
				_blood1Disappear = blood1.GetComponent<SlowDisappear> ();
			}
			return _blood1Disappear;
		}
	}
	
	private SlowDisappear blood2Disappear {
		get {
			if (_blood2Disappear == null) {
				_blood2Disappear = blood2.GetComponent<SlowDisappear> ();
			}
			return _blood2Disappear;
		}
	}
	
	public void Init ()
	{
		transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		blood.SetActive (false);
		_life = 100f;
		_speed = 20f;
		_distance = 0f;
	}
	
	void Awake ()
	{
		// The callback is registered only on blood1's fade, and its end hides the whole blood
		// object, blood2 included.
		blood1Disappear.delegateEndOfDead = () => {
			blood.SetActive (false);
		};
		
	}
	
	public void Hurt (float damage)
	{
		// Hits on an inactive object change nothing.
		if (!this.gameObject.activeSelf) {
			return;
		}
		
		
		_life -= damage;
		// Life of exactly 0 still counts as alive: at 100 life, 100 damage shows an empty bar, and
		// only the next hit kills.
		if (_life >= 0) {			
			BloodShow ();
			blood.SetActive (true);
		} else {
			
			SoundManager.GetInstance ().Play ("die-burst", 1f);
			dead = DeviceZombieControl.instance.CreateDead ();
			dead.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
			dead.GetComponent<Sprite>().meshWrapper.Color=new Color(1f,1f,1f,1f);
			dead.GetComponent<SpriteAnimation>().Play ();
			// The effect takes the zombie's parent, so it stays in the same hierarchy when the
			// zombie is handed back.
			dead.transform.parent=transform.parent.transform;
			// The effect sits at the zombie's position, offset by 0.1 along z.
			dead.transform.position=this.gameObject.transform.position+new Vector3(0f,0f,0.1f);		
			// When the death animation ends it stops and fades, and the fade end hands the effect
			// back to DeviceZombieControl. The callbacks keep this effect, as a reused zombie may
			// die again and set the field before it has faded.
			GameObject thisDead = dead;
			dead.GetComponent<SpriteAnimation>().delegateSequenceEnd=(name)=>{
				thisDead.GetComponent<SpriteAnimation>().Stop();	
				thisDead.GetComponent<SlowDisappear>().StartDisappearAction(true);
			};
			dead.GetComponent<SlowDisappear>().delegateEndOfDead=()=>{
					DeviceZombieControl.instance.DestroyDead (thisDead);
			};

			DeviceZombieControl.instance.DestroyZombie (deviceType, this);	
			DeviceZombieControl.instance.deviceZombieListDictionary [deviceType].Remove (this);		
		}
	}
	
	private void OnEnable ()
	{
		
	}
	
	public void BloodShow ()
	{
		blood.SetActive (true);
		beAttacked.gameObject.SetActive (true);
		// For example, life 80 gives 0.8, which is green; life 50 gives orange; life 20 gives red.
		// The same fraction sets the width of the bar's Part rectangle.
		float lifePercent = _life / 100f;
		if (lifePercent > 0.7) {
			blood1.meshWrapper.Color = new Color (13f / 255f, 201f / 255f, 53f / 255f, 1f);
		} else if (lifePercent > 0.3f) {
			blood1.meshWrapper.Color = new Color (1f, 111f / 255f, 20f / 255f, 1f);
		} else {
			blood1.meshWrapper.Color = new Color (0.9f, 0.05f, 0.05f, 1f);
		}
		blood1Disappear.StartDisappearAction (true);
		blood2Disappear.StartDisappearAction (true);			
		blood1.meshWrapper.Part = new Rect (0, 0, lifePercent, 1);
		// Plain assignment replaces the previous handler, so repeated hits do not stack callbacks.
		beAttacked.delegateSequenceEnd = (name) => {
			beAttacked.gameObject.SetActive (false);
		};
	}
	
	private void Update ()
	{
		// Translate works in local space by default. Speed 20 at a 0.05 s frame moves the zombie 1
		// unit and adds 1 to distance.
		transform.Translate (0, -_speed * Time.deltaTime, 0f);
		distance += _speed * Time.deltaTime;
	}
}
