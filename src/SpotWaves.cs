/*
 * Holds a spot's wave list, a wave count and a correction value. The list reference is read-only
 * but its contents are not, and waveCount is a separate field that is not tied to waves.Count.
 */
using System.Collections.Generic;
public class SpotWaves
{
	private List<ZombieGroup> _waves = new List<ZombieGroup> ();
	
	public List<ZombieGroup> waves {
		get{ return _waves;}
	}
	
	private int _waveCount;
	
	public int waveCount {
		get { return _waveCount; }
		set { _waveCount = value; }
	}
	
	private float _waveCorrectedvalue;
	
	public float waveCorrectedValue {
		get {
			return _waveCorrectedvalue;
		}
		set {
			_waveCorrectedvalue = value;
		}
	}
}
