using UnityEngine;

/// <summary>
/// Plays one clip on this object; RandomPlay starts it at a random point so that neighbours don't
/// move in step.
/// </summary>
public class PlayAnimation : MonoBehaviour {
	public enum PlayType{
		Play,RandomPlay
	}
	public AnimationClip animationClip;
	public bool loop;
	public PlayType playType;

	void Start () {
		if(animationClip == null){
			return;
		}
		Animation anim = animation;
		if(anim == null){
			anim = gameObject.AddComponent<Animation>();
		}
		anim.AddClip(animationClip, animationClip.name);
		anim.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
		anim.Play(animationClip.name);
		if(playType == PlayType.RandomPlay){
			anim[animationClip.name].time = Random.Range(0, animationClip.length);
		}
	}
}
