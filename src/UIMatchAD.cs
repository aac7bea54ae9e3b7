/*
 * Raises the object from its starting local position by ADManger.ADHight times mul, and moves it
 * only when that height changes.
 */
using UnityEngine;

public class UIMatchAD : MonoBehaviour {
	int adHight;

	public int mul = 1;

	private Vector3 startPos;


	void Start () {
		startPos = transform.localPosition;
	}

	// Update is called once per frame
	void Update () {
		if(adHight != ADManger.ADHight){
			adHight = ADManger.ADHight;
			transform.localPosition = new Vector3(startPos.x , startPos.y + adHight * mul , startPos.z);
		}
	}
}
