/*
 * Works as a mine: once any zombie is within explosionRadius, the obstacle hurts itself by its
 * full life. Its destroy callback hurts every zombie in its list by its damage.
 */
using UnityEngine;

[RequireComponent(typeof(Obstacle))]
public class MineAttack: BaseMonoBehaviour {

    //fields
    public int explosionRadius;
    private Obstacle _obs;
	
    void Awake() {
        _obs = GetComponent<Obstacle>();
        _obs.delegateOnDestroy = () => {
            for(var i = 0; i < _obs.zombies.Count; ++i) {
                _obs.zombies[i].Hurt(_obs.damage, BeAttackType.Normal, HurtSource.Others);
            }
        };
    }
	
    void Update () {        
        if (_obs.FindZombies(explosionRadius).Count > 0) {
            _obs.GetHurt(_obs.life);
        }
    }
}
