/*
 * Handles firing. Item data and flame flags are static so other scripts read and swap them, and
 * Awake resets them and draws the first two items each time the shooter is created. Update fires
 * on a mouse release unless the game is over, paused, a flame is flying or the last shot is still
 * isInitiative; Fire launches the current item from the pool, moves next to current and draws a
 * new next. A flame's route comes from AStarPath between grid cells.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shooter: holds the current and next items, fires the current one toward the point released
/// above it, and plans the flame rocket's path.
/// </summary>
public class BubbleFire : MonoBehaviour {
	public static ItemDate curItemDate;
	public static ItemDate nextItemDate;
	/// <summary>
	/// 当前装填的是火箭道具
	/// </summary>
	public static bool isFireProps;
	/// <summary>
	/// 火箭飞行中
	/// </summary>
	public static bool fireingFlame;
	/// <summary>
	/// 火箭路径，从终点到起点，最后一个先飞
	/// </summary>
	public static List<ItemListPosition> flameMovePos = new List<ItemListPosition>();

	public float propsProbability = 0.05f;//出现道具的概率
	public float minFireAngle = 10;//发射方向与水平线的最小夹角

	private Item fireItem;

	void Awake(){
		isFireProps = false;
		fireingFlame = false;
		flameMovePos.Clear();
		curItemDate = GetNewItemDate();
		nextItemDate = GetNewItemDate();
	}

	void Update () {
		if(GameManger.gameOver || GameManger.gamePuash || fireingFlame){
			return;
		}
		if(fireItem != null && fireItem.isInitiative){
			return;
		}
		if(Input.GetMouseButtonUp(0)){
			// The release point is turned into world space and put in the shooter's plane.
			Vector3 toPos = ItemCamera.camera.ScreenToWorldPoint(Input.mousePosition);
			toPos.z = transform.position.z;
			Vector3 dir = toPos - transform.position;
			// With minFireAngle 10 the shot must be within 80 degrees of straight up; releases
			// lower than that or below the shooter are ignored.
			if(Vector3.Angle(Vector3.up, dir) <= 90 - minFireAngle){
				Fire(toPos, dir);
			}
		}
	}

	void Fire(Vector3 toPos, Vector3 dir){
		if(curItemDate.itemType == ItemType.props && curItemDate.propsType == PropsType.flame){
			fireingFlame = true;
			isFireProps = false;
			ItemListPosition goal = GameManger.GetListPosFromWoldPos(toPos);
			List<ItemListPosition> path = AStarPath.Search(GameManger.GetListPosFromWoldPos(transform.position), goal);
			flameMovePos.Clear();
			if(path != null){
				flameMovePos.AddRange(path);
			}else{
				// When no path is found the flame's list holds only the target cell.
				flameMovePos.Add(goal);
			}
		}
		fireItem = ObjectPool.AddItem(curItemDate);
		fireItem.SetFireBubble(transform.position, dir);
		curItemDate = nextItemDate;
		nextItemDate = GetNewItemDate();
	}

	/// <summary>
	/// 随机生成下一个物品：场上已有颜色的泡泡，偶尔是道具
	/// </summary>
	ItemDate GetNewItemDate(){
		// With propsProbability 0.05 about one draw in twenty is a prop; flame is not among them
		// and only comes from SwitchingFlameBubble.
		if(Random.Range(0f, 1f) < propsProbability){
			PropsType[] props = {PropsType.bomb, PropsType.colorBubble, PropsType.rise, PropsType.steelBall};
			ItemDate date = new ItemDate();
			date.itemType = ItemType.props;
			date.propsType = props[Random.Range(0, props.Length)];
			return date;
		}
		BubbleColor color;
		if(ObjectPool.availableBubble.Count > 0){
			color = ObjectPool.availableBubble[Random.Range(0, ObjectPool.availableBubble.Count)].bubbleColor;
		}else{
			// Integer Random.Range leaves out the upper bound, giving values 0 to 6.
			color = (BubbleColor)Random.Range(0, 7);
		}
		return BobbleTools.GetBubbleDate(BubbleType.defulBubble, color);
	}

	public static void SwitchingBubble(){
		ItemDate date = curItemDate;
		curItemDate = nextItemDate;
		nextItemDate = date;
	}

	public static void SwitchingFlameBubble(){
		ItemDate flame = new ItemDate();
		flame.itemType = ItemType.props;
		flame.propsType = PropsType.flame;
		// The old current item becomes next and the old next item is dropped.
		nextItemDate = curItemDate;
		curItemDate = flame;
		isFireProps = true;
	}
}
