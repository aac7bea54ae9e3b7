/*
 * Wakes the 3D and 2D rigidbodies on this object every frame: during play, after game over, or
 * always, as set by type.
 */
using UnityEngine;

public class RigidbodyWakeUp : MonoBehaviour {
	public enum Type{
		inGame,
		gameOver,
		AllWays
	}
	public Type type;
	
	void Update () {
		switch (type) {
		case Type.inGame:
			if(!GameManger.gameOver){
				WakeUp();
			}
			break;
		case Type.gameOver:
			if(GameManger.gameOver){
				WakeUp();
			}
			break;
		case Type.AllWays:
			WakeUp();
			break;
		}
	}
	
	void WakeUp(){
		if (rigidbody != null) {
			rigidbody.WakeUp();
		}
		if (rigidbody2D != null) {
			rigidbody2D.WakeUp();
		}
	}
}
