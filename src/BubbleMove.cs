using UnityEngine;

/// <summary>
/// Sits on ItemRoot and brings the grid down; the grid stops at the end line, where overspill is set.
/// </summary>
public class BubbleMove : MonoBehaviour {
	public static BubbleMove inter;
	/// <summary>
	/// 最低一行到达结束线
	/// </summary>
	public static bool overspill;

	public float moveSpeed = 10;//下降速度，每秒本地单位
	public float hitUpDis = 20;//消除时上推距离
	public float upSpeed = 8;//上推缓动速度
	public float acceleratedMul = 4;//加速下降倍数
	public float acceleratedTime = 3;//加速下降时间

	private float upDis;
	private float acceleratedEndTime;

	void Awake(){
		inter = this;
		overspill = false;
		upDis = 0;
		acceleratedEndTime = 0;
	}

	void Update () {
		if(GameManger.gameOver || GameManger.gamePuash){
			return;
		}
		Vector3 pos = transform.localPosition;
		// The lift is eased: a part of what is left each frame, the rest at once when under one unit.
		if(upDis > 0){
			float dis = upDis * Mathf.Min(1, Time.deltaTime * upSpeed);
			if(upDis - dis < 1){
				dis = upDis;
			}
			upDis -= dis;
			pos.y += dis;
		}
		float lowestRowPos = pos.y - (GameManger.inSceneItemRow - 1) * GameSetting.bubbleVorSpace;
		overspill = GameManger.inSceneItemRow > 0 && lowestRowPos <= GameSetting.bubbleEndPos;
		if(!overspill){
			float speed = moveSpeed;
			if(Time.time < acceleratedEndTime){
				speed *= acceleratedMul;
			}
			pos.y -= speed * Time.deltaTime;
		}
		transform.localPosition = pos;
	}

	/// <summary>
	/// A new row at the top moves every row down one slot, so the root goes up one row at once.
	/// </summary>
	public static void MoveTopOneCell(){
		inter.transform.localPosition += Vector3.up * GameSetting.bubbleVorSpace;
	}

	public static void HitUp(){
		inter.upDis += inter.hitUpDis;
	}

	public static void Rise(){
		inter.upDis += GameSetting.risePropsDis;
		ItemCamera.PlayShock();
	}

	public static void AcceleratedDecline(){
		inter.acceleratedEndTime = Time.time + inter.acceleratedTime;
	}
}
