using UnityEngine;

public class MoveToTarget : MonoBehaviour {//将当前对象直线运动抵达目标

	public Transform target;//运动目标

	private Transform myTransform;//该脚本依附的对象transform;

	// Use this for initialization
	void Start () {
		myTransform = transform;
		// Without a set target the object flies to the in-game gold label; if neither exists it
		// disables itself.
		if(target == null && GameUI.goldUITransform != null){
			target = GameUI.goldUITransform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(target != null){
			Vector3 direction = target.position - myTransform.position;
			// Moves at one unit per second in local space; Destroy needs the distance under 0.1.
			myTransform.Translate(direction.normalized * Time.deltaTime);
			if(direction.magnitude < 0.1f){
				Destroy(gameObject);
			}
		}else{
			enabled = false;
		}
	}
}
