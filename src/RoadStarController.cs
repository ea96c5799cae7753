/*
 * Handles a collectible star. The first Consume call plays its animation, increments the
 * location's star count, plays the pickup sound and destroys the object four seconds later; later
 * calls do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(IsoTools.IsoObject))]
public class RoadStarController : MonoBehaviour {

    private bool _consumed;
    private Animation _anim;
    private IsoTools.IsoObject _isoObject;

    // Use this for initialization
    void Awake() {
        _anim = GetComponent<Animation>();
        _isoObject = GetComponent<IsoTools.IsoObject>();
    }

    public void Consume()
    {
        // Guards against counting the same star twice while the animation plays.
        if (!this._consumed)
        {
            this._consumed = true;
            _isoObject.constDepth = -1;
            this._anim.Play();
            Engine.Abstract.MonoSingleton<GameController>.Instance.location.starsCollected++;
            Engine.Abstract.MonoSingleton<GameController>.Instance.sfxController.PlaySound(Engine.Abstract.MonoSingleton<GameController>.Instance.sfxConfig.star_taken);
            StartCoroutine(DestroySelf());
        }
    }

    private IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(4);
        GameObject.Destroy(this.gameObject);
    }

}
