/*
 * Drives one bubble, prop, treasure or obstacle on the grid. ObjectPool.AddItem creates it and
 * calls LoadDate, SetFireBubble turns it into the fired shot, and movement runs only while
 * GameManger is neither over nor paused. A shot flies by Rigidbody2D until OnTriggerEnter2D meets
 * a grid item or the top wall; InitiativeTrigger then picks a slot and dispatches on the shot's
 * type and the target's, mostly through BubbleTrigger, which registers the shot with GameManger
 * and starts matching. ToDeath marks an item as dying, and PlayDeath later pays its score, fades
 * it and hands it to ObjectPool.HideItem.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Grid slot key: vor is the row, which a top-wall hit sets to 0, and hor is the column. zero and
/// one build a new instance on every read, so changing the result does not affect other callers.
/// </summary>
[System.Serializable]
public class ItemListPosition{
	public int vor;
	public int hor;
	public ItemListPosition(int _vor,int _hor){
		vor=_vor;
		hor=_hor;
	}
	public static ItemListPosition zero{
		get{ return new ItemListPosition (0, 0);}
	}
	public static ItemListPosition one{
		get{ return new ItemListPosition (1, 1);}
	}
	/// <summary>
	/// 判断与目标相同
	/// </summary>
	/// <returns><c>true</c> if this instance same the specified pos; otherwise, <c>false</c>.</returns>
	/// <param name="pos">Position.</param>
	public bool Same(ItemListPosition pos){
		// Compares by value; pos is dereferenced directly, so a null pos throws.
		if (vor == pos.vor && hor == pos.hor) {
			return true;
		}
		return false;
	}
}

public class Item : MonoBehaviour {
	[HideInInspector]
	public ItemDate itemDate;
	/// <summary>
	/// True from SetFireBubble until BubbleTrigger lands the item; FixedUpdate moves only such
	/// items, and OnTriggerEnter2D reacts only for them.
	/// </summary>
	public bool isInitiative;
	private bool isDeath;
	/// <summary>
	/// Set by ToDeath; isDrop selects the falling death over the in-place one in both PlayDeath and
	/// the game-over branch of Update.
	/// </summary>
	private bool isDrop;
	/// <summary>
	/// Score paid once when the death plays; LoadDate resets it to 0 and ToDeath sets it, so only
	/// killed items pay.
	/// </summary>
	private int addScore=GameSetting.defulItemScore;
	private float moveSpeed=3;
	public ItemListPosition listPos;		//item的存储位置
	public Vector3 myPos;
	public Vector3 toPos;
	public Vector3 moveDirection;
	/// <summary>
	/// Start of the current phase: LoadDate sets it for the treasure lifetime, and ToDeath sets it
	/// again for the death delay.
	/// </summary>
	private float time;
	private float deathTime;
	private float dropSpeed=0.3f;
	private float moveToPosSpeed=17;
	private Transform myTransform;
	private Transform targetTransform;
	/// <summary>
	/// Last flame waypoint reached, where the flame explodes; stays (0,0) if no waypoint was
	/// reached.
	/// </summary>
	private ItemListPosition bombPos=new ItemListPosition(0,0);

	/// <summary>
	/// Shared by every item: one Material per distinct texture, filled by LoadDate.
	/// </summary>
	public static List<Material> itemMaterial= new List<Material>();
	private UITexture myTexture;

	public AnimationClip airAnimation;
	public AnimationClip acceleratedDeclineAnimation;
	
	private bool isPlayingDeath=false;
	
	/// <summary>
	/// 设定Item
	/// </summary>
	public void LoadDate(){
		// Must run after itemDate is set, as ObjectPool.AddItem does, because the texture and type
		// checks below read it.
		isDeath=false;
		isDrop=false;
		if (collider2D != null) {
			collider2D.enabled = true;
		}
		addScore = 0;
		isPlayingDeath = false;
		myTexture = GetComponent<UITexture> ();
		// Starts invisible; ItemUpdate lerps the colour toward white and snaps it once alpha
		// passes 0.95.
		myTexture.color = new Color (1, 1, 1, 0);
		moveToPosSpeed = 14;
		time = Time.time;
		bool find = false;

		// Reuses a cached material with a matching texture, so items with the same texture share
		// one Material; otherwise a new one is created and cached.
		for (int i = 0; i < itemMaterial.Count; i++) {
			if (itemMaterial [i].mainTexture == itemDate.itemTexture) {
				myTexture.mainTexture=null;
				myTexture.material = itemMaterial [i];
				find = true;
			}
		}
		if (!find) {
			Material newMaterial = new Material (Shader.Find ("Unlit/Transparent Colored"));
			newMaterial.mainTexture = itemDate.itemTexture;
			myTexture.mainTexture=null;
			myTexture.material =newMaterial;
			itemMaterial.Add (newMaterial);
		}

		Vector2 itemSize=new Vector2(myTexture.width,myTexture.height);
		Vector2 texSize=new Vector2(myTexture.material.mainTexture.width,myTexture.material.mainTexture.height);
		Vector2 newSize= BobbleTools.SetPicturesProportion(itemSize,texSize);
		myTexture.SetDimensions ((int)newSize.x, (int)newSize.y);

		// Non-blocking items become triggers, so a shot passes through them while OnTriggerEnter2D
		// still fires.
		if (BobbleTools.IsNoBlockingItem (itemDate) || BobbleTools.IsNoBlockingProps (itemDate)) {
			collider2D.isTrigger = true;
		}
		if (BobbleTools.IsAirBubble (itemDate)) {
			// Air bubbles loop airAnimation at random; ToDeath removes this component before the
			// death plays.
			PlayAnimation playAnimation=gameObject.AddComponent<PlayAnimation>();
			playAnimation.animationClip=airAnimation;
			playAnimation.playType=PlayAnimation.PlayType.RandomPlay;
			playAnimation.loop=true;
		}
		//火箭尾焰
		if (itemDate.itemType == ItemType.props && itemDate.propsType == PropsType.flame) {
			ParticleSystem flame=ObjectPool.AddParticle("FlameTailing",transform.position);
			flame.transform.parent=transform;
			flame.transform.localPosition=Vector3.zero;
		}
	}
	
	/// <summary>
	/// 设定Item透明度
	/// </summary>
	public void SetAlpha(float a){
		GetComponent<UITexture>().color = new Color (1, 1, 1, a);
	}
	
	/// <summary>
	/// 设定Item位置
	/// </summary>
	public void SetPostion(Vector3 pos){
		// Places the item directly in its slot with no easing, since myPos and toPos both equal
		// pos.
		transform.localPosition = pos;
		transform.localScale = Vector3.one;
		myPos = pos;
		toPos = myPos;
		
	}
	
	/// <summary>
	/// 设定Item位置
	/// </summary>
	public void SetPostion(Vector3 pos,Vector3 nowPos){
		// Shows the item at nowPos with its slot at pos, so MoveToPos eases it from nowPos into
		// the slot.
		transform.localPosition = nowPos;
		transform.localScale = Vector3.one;
		myPos = pos;
		toPos = nowPos;
		
	}
	/// <summary>
	/// 设定为发射泡泡
	/// </summary>
	public void SetFireBubble(Vector3 firePos,Vector3 moveDir){
		
		//给泡泡加刚体碰撞检测
		if (rigidbody2D == null) {
			gameObject.AddComponent<Rigidbody2D> ();
		}
		// Zero gravity keeps the shot straight, and continuous detection keeps fast shots from
		// skipping colliders.
		rigidbody2D.gravityScale = 0;
		rigidbody2D.collisionDetectionMode=CollisionDetectionMode2D.Continuous;	// 提升精度；
		rigidbody2D.interpolation=RigidbodyInterpolation2D.Extrapolate;			// 插值处理；
		isInitiative = true;
		moveDirection = moveDir;
		
		
		// firePos is a world position, unlike the local positions set by SetPostion.
		transform.position = firePos;
		SetAlpha (1);
	}
	// Use this for initialization
	void Start () {
		myTransform = transform;
		myTexture = GetComponent<UITexture> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Live play runs ItemUpdate unless paused. After a pass, every item plays its death. After
		// a loss, items get a gravity-free body and an enabled collider, so dropping ones can
		// reach BottomWall.
		if (!GameManger.gameOver) {
			if (!GameManger.gamePuash) {
				ItemUpdate();
			}
		}else if(GameManger.gamePass){
			PlayDeath();
		}else{
			if (rigidbody2D == null) {
				gameObject.AddComponent<Rigidbody2D>();
				rigidbody2D.gravityScale=0;
				collider2D.enabled=true;
			}
			//游戏结束的正确表现
			if (isDrop) {
				// Dropping items wait deathTime and then fall with a speed that grows by 0.8 per
				// second, e.g. 0.3 at the start and 1.1 one second later.
				if(Time.time-time>deathTime){
					dropSpeed+=0.8f*Time.deltaTime;
					myTransform.Translate(0,-dropSpeed*Time.deltaTime,0);
				}
			}else{
				MoveToPos();
			}
		}
	}
	
	void FixedUpdate(){
		
		if (isInitiative && !GameManger.gameOver && !GameManger.gamePuash) {
			Move ();
		}
	}
	/// <summary>
	/// 更新
	/// </summary>
	void ItemUpdate(){
		// A shot that rises past overspillHideHeight is discarded through SteelBallDeath.
		if (isInitiative) {
			if(myTransform.position.y>GameSetting.overspillHideHeight){
				SteelBallDeath();
			}
		}else if(!isDeath){
			MoveToPos();
			//镜头切换播放显示效果
			if(myTexture.color!=Color.white){
				myTexture.color=Color.Lerp(myTexture.color,new Color(1,1,1,1),Time.deltaTime*2);
				if(myTexture.color.a>0.95f){
					myTexture.color=Color.white;
				}
			}
			//ITEM不存在于队列中的情况下隐藏
			if(GameManger.GetItemFromListPos(listPos)!=this){
				// GameManger owns the slots, so an item no longer found in its own slot is
				// destroyed.
				ObjectPool.HideItem(this);
			}

			//如果当前是宝箱，则会通过时间隐藏
			if(itemDate.itemType==ItemType.treasure&&itemDate.treasureType!=TreasureType.crown){
				//在没有出可视区的情况下，25秒后消失
				if(myTransform.position.y<GameSetting.overspillHideHeight){
					// Alpha is 0.04 per remaining second of a 25-second life. At age 0 it is 1; at
					// age 20 it is 0.2, and the treasure bursts, leaves the grid and has the
					// remaining grid processed.
					myTexture.color=new Color(myTexture.color.r,myTexture.color.g,myTexture.color.b,(25-Time.time+time)*0.04f);
					if(25-Time.time+time<=5){
						AddDeathParticle();
						GameManger.RemoveItemInList(listPos);
						GameManger.ProcessVacantBubble(GameManger.getAllItems);
						ObjectPool.HideItem(this);
					}
				}
			}
		}else{
			PlayDeath ();
		}
	}
	/// <summary>
	/// 移动到其该移动到的地方
	/// </summary>
	void MoveToPos(){
		if(toPos!=myPos){
			// Two-stage easing: toPos chases myPos and the transform chases toPos, each by
			// moveToPosSpeed times deltaTime of the gap, e.g. 14/60, about 23% per frame at 60
			// fps.
			toPos+=(myPos-toPos)*Time.deltaTime*moveToPosSpeed;
			myTransform.localPosition+=(toPos-myTransform.localPosition)*moveToPosSpeed*Time.deltaTime;
			// Once the item is exactly in place, the easing stops.
			if((myPos-myTransform.localPosition).magnitude<float.Epsilon){
				toPos=myPos;
				myTransform.localPosition=myPos;
			}
		}
	}
	/// <summary>
	/// 死亡表现
	/// </summary>
	void PlayDeath(){
		// The defaults fade out and pay addScore. With fadeOut false the in-place death hides at
		// once, and with addS false the payment is skipped.
		PlayDeath(true);
	}
	void PlayDeath(bool fadeOut){
		PlayDeath(fadeOut,true);
	}
	void PlayDeath(bool fadeOut,bool addS){
		// Until deathTime has passed since ToDeath, the item only keeps easing, so the death
		// starts after the requested delay.
		if (Time.time - time > deathTime) {
			if(isDrop){
				//掉落死亡效果
				if(!isPlayingDeath){
					// isPlayingDeath makes this setup and the score payment run a single time per
					// death.
					isPlayingDeath=true;
					myPos=myTransform.position;
					toPos=myTransform.up*0.1f+myTransform.position;
					if(addS&&addScore>0){
						AddScoreAndGold(addScore);
					}
				}
				// The item drifts down 0.1 per second while its colour lerps to transparent, and
				// it is hidden once alpha drops below 0.05.
				myPos+=0.1f*Vector3.down*Time.deltaTime;
				MoveToPos();
				
				if(fadeOut){
					myTexture.color=Color.Lerp(myTexture.color,new Color(1,1,1,0),Time.deltaTime*1.4f);
					if(myTexture.color.a<0.05f){
						ObjectPool.HideItem(this);
					}
				}
				
			}else{
				//正常死亡
				if(!isPlayingDeath){
					// The in-place death pays once, adds a burst, then fades at rate 4, faster
					// than the 1.4 of the drop, or hides at once.
					isPlayingDeath=true;
					if(addS&&addScore>0){
						AddScoreAndGold(addScore);
					}
					if(myTransform!=null){
						AddDeathParticle();
					}
				}
				if(fadeOut){
					myTexture.color=Color.Lerp(myTexture.color,new Color(1,1,1,0),Time.deltaTime*4);
					if(myTexture.color.a<0.05f){
						ObjectPool.HideItem(this);
					}
				}else{
					ObjectPool.HideItem(this);
				}
			}
		} else {
			MoveToPos();
		}
	}
	
	/// <summary>
	/// 令此Item死亡
	/// </summary>
	public void ToDeath(){
		// The overloads default to no drop, no delay and GameSetting.defulItemScore when no score
		// is given. ToDeath(0) binds to the int overload, so that item dies paying nothing.
		ToDeath (false,0);
	}
	public void ToDeath(int _addScore){
		ToDeath (false,0,_addScore);
	}
	public void ToDeath(int _addScore,float toDeathTime){
		ToDeath (false,toDeathTime,_addScore);
	}
	/// <summary>
	/// 令此Item死亡
	/// </summary>
	public void ToDeath(float toDeathTime){
		ToDeath (false,toDeathTime);
	}
	public void ToDeath(float toDeathTime,int _addScore){
		ToDeath (false,toDeathTime,_addScore);
	}
	/// <summary>
	/// 令此Item死亡
	/// </summary>
	/// <param name="drop">If set to <c>true</c> drop.</param>
	public void ToDeath(bool drop,float toDeathTime){
		ToDeath (drop,toDeathTime,GameSetting.defulItemScore);
	}
	/// <summary>
	/// 令此Item死亡
	/// </summary>
	/// <param name="drop">If set to <c>true</c> drop.</param>
	public void ToDeath(bool drop,float toDeathTime,int _addScore){
		// Treasures and air bubbles have their animation components removed before the death
		// starts.
		if (itemDate.itemType == ItemType.treasure || BobbleTools.IsAirBubble (itemDate)) {
			if(GetComponent<PlayAnimation>()!=null){
				Destroy(GetComponent<PlayAnimation>());
			}
			if(animation!=null){
				Destroy(animation);
			}
		}
		isDeath = true;
		isDrop = drop;
		time = Time.time;
		deathTime = toDeathTime;
		addScore = _addScore;
		// Disabling the collider stops further hits on a dying item; myPos and toPos freeze at the
		// current position.
		collider2D.enabled = false;
		myPos = transform.position;
		toPos = myPos;
		if (drop) {
			moveToPosSpeed = 5;
		}

		//因为引力波的存在，阻止这条消除线上的方块被抛掉落
		if (GameManger.GetItemFromListPos (listPos) != null) {
			// Frees the slot right away, so a shot can take it in the same step, as the
			// acceleratedDecline case does.
			GameManger.RemoveItemInList (listPos);
		}
	}
	/// <summary>
	/// 移动
	/// </summary>
	void Move(){
		//火焰路径
		if (itemDate.itemType == ItemType.props && itemDate.propsType == PropsType.flame) {
			// flameMovePos is consumed from its end. The flame steers toward the last waypoint at
			// moveSpeed, stores it in bombPos and pops it once within 20 units; null entries are
			// popped without a visit.
			if (BubbleFire.flameMovePos.Count > 0) {
				ItemListPosition flamePos = BubbleFire.flameMovePos [BubbleFire.flameMovePos.Count - 1];
				if (flamePos != null) {
					Vector3 flameV3Pos = GameManger.GetListVector3Pos (flamePos);
					Vector3 dir = flameV3Pos - myTransform.localPosition;
					myTransform.Translate (dir.normalized * moveSpeed * Time.deltaTime);
					if (dir.magnitude < 20) {
						bombPos = new ItemListPosition(flamePos.vor,flamePos.hor);
						BubbleFire.flameMovePos.RemoveAt (BubbleFire.flameMovePos.Count - 1);
					}
				}else{
					BubbleFire.flameMovePos.RemoveAt (BubbleFire.flameMovePos.Count - 1);
				}
			} else {
				//火箭飞行完成后爆炸
				BubbleFire.fireingFlame=false;
				// If no waypoint was ever reached, bombPos is still (0,0) and the blast is centred
				// there.
				BombDeath(bombPos);
			}
		} else {
			//常规
			rigidbody2D.velocity = moveDirection.normalized * moveSpeed;
		}
	}

	//碰撞检测处理
	void OnCollisionEnter2D(Collision2D coll){

		// Solid collisions reuse the trigger handling, so blocking and non-blocking targets go
		// through one path.
		OnTriggerEnter2D	(coll.collider);
	}
	

	
	void OnTriggerEnter2D(Collider2D coll){
		if (isInitiative) {
			if (coll.tag == "Item") {
				AudionManger.inter.Play("GORE Splat Hit Short (mono)",false,true);
				targetTransform = coll.transform;
				ItemListPosition pos=coll.GetComponent<Item>().listPos;
				//飞行物品的位置寻找存在desc的情况下是不能发动的
				if(!coll.GetComponent<Item>().isDrop){
					// A shot reacts only to items still registered in the grid that are not shots
					// themselves.
					if (GameManger.GetItemFromListPos (pos) != null && !coll.GetComponent<Item> ().isInitiative) {
						InitiativeTrigger (coll.transform, coll.GetComponent<Item> ().itemDate);
					}
				}
			} else if (coll.tag == "TopWall") {
				AudionManger.inter.Play("BubbleToWall");
				// The column is taken from x with no half-space offset and clamped to
				// 0..bubbleHorLastNO. E.g. x 300 gives about 4.55, so column 5; x 700 gives about
				// 10.6, so 11, clamped to 9.
				int hor =Mathf.RoundToInt( myTransform.localPosition.x / GameSetting.bubbleHorSpace);
				if (hor < 0) {
					hor = 0;
				} else if (hor > GameSetting.bubbleHorLastNO) {
					hor = GameSetting.bubbleHorLastNO;
				}

				listPos = new ItemListPosition (0, hor);
				BubbleTrigger ();

				//碰到上壁会被消失的道具
				if (BobbleTools.IsTopHideItem (itemDate)) {
					// Props that vanish at the top are first registered by BubbleTrigger and then
					// removed again at once.
					GameManger.RemoveItemInList(listPos);
					//处理钢球
					if(itemDate.propsType==PropsType.steelBall){
						SteelBallDeath();
					}
					if(itemDate.propsType==PropsType.bomb){
						BombDeath();
					}
					if(itemDate.propsType==PropsType.flame){
						BubbleFire.fireingFlame=false;
						BombDeath();
					}
				} else {
					GameManger.JudageEliminateBubble_Deful(this);
				}
			} else if (coll.tag == "LeftWall") {
				AudionManger.inter.Play("BubbleToWall");
				// Reflecting on a horizontal normal flips the x part of the direction; Move
				// restores the zeroed velocity on the next step.
				rigidbody2D.velocity=Vector3.zero;
				moveDirection =Vector3.Reflect (moveDirection ,-Vector3.left);
			} else if (coll.tag == "RightWall") {
				AudionManger.inter.Play("BubbleToWall");
				rigidbody2D.velocity=Vector3.zero;
				moveDirection =Vector3.Reflect (moveDirection ,Vector3.left);
			}
		} else if (GameManger.gameOver&&isDrop&&!GameManger.gamePass) {
			// After a loss, dropping items vanish with a burst when they reach the bottom wall.
			if (coll.tag == "BottomWall") {
				AddDeathParticle();
				ObjectPool.HideItem(this);
			}
		}
	}
	
	/// <summary>
	/// 启动
	/// </summary>
	void InitiativeTrigger(Transform targetObj,ItemDate targetDate){
		//处理插入位置
		if (!BobbleTools.IsNoBlockingItem (targetDate)) {
			listPos = GameManger.GetAddToListPos (myTransform.localPosition, targetObj.localPosition, targetObj.GetComponent<Item>().listPos) ;
		}
		switch (itemDate.itemType) {
		case ItemType.bubble:
			PassiveTrigger(targetDate);
			break;
		case ItemType.props:
			InitiativePropsTrigger(targetDate);
			break;
		}
	}
	/// <summary>
	/// 启动者
	/// </summary>
	void InitiativePropsTrigger(ItemDate targetDate){
		ItemListPosition pos=GameManger.GetAddToListPos (myTransform.localPosition, targetTransform.localPosition, targetTransform.GetComponent<Item>().listPos) ;
		switch(itemDate.propsType){
		case PropsType.bomb:
			BombFunction(targetDate);
			break;
		case PropsType.flame:
			FlameFunction(targetDate);
			break;
		case PropsType.colorBubble:
			// A colour bubble lands like a plain bubble and, if the target qualifies, also runs
			// the colour elimination from the adjacent slot; a non-blocking target is only
			// consumed.
			if(!BobbleTools.IsNoBlockingItem(targetDate)){
				BubbleTrigger();
				PassiveTrigger(targetDate);
				if (BobbleTools.IsColorToEliminateItem (targetDate)) {
					GameManger.ColorBubbleFuntion (pos);
				}
			}else{
				NoBlockingItem(targetDate);
			}
			break;
		case PropsType.rise:
			BubbleTrigger();
			GameManger.BombPropsFunction(pos);
			break;
		case PropsType.steelBall:
			Item targetItem=targetTransform.GetComponent<Item>();
			// A steel ball consumes the targets that BobbleTools does not mark as stopping it and
			// dies on the rest; hitting the crown ends the level at the crown's slot.
			if(!BobbleTools.IsCrown(targetItem.itemDate)){
				if(BobbleTools.IsSteelBallToDeathItem(targetItem.itemDate)){
					SteelBallDeath();
				}else{
					NoBlockingItem(targetDate);
				}
			}else{
				ObjectPool.HideItem(this);
				GameManger.LevelPass(targetItem.listPos);
			}
			break;
		}
	}
	
	void PassiveTrigger(ItemDate date){
		// Only bubble targets make the shot land. A treasure is awarded while the shot keeps
		// flying, and obstacles go to PassiveObstacle.
		switch (date.itemType) {
		case ItemType.bubble:
			BubbleTrigger();
			PassiveBubble(date);
			break;
		case ItemType.treasure:
			GameManger.TreasureAward(targetTransform.GetComponent<Item>());
			break;
		case ItemType.obstacle:
			PassiveObstacle(date);
			break;
		}
	}
	
	void PassiveBubble(ItemDate date){
		// Each bubble kind first runs the normal match from the shot's slot, then applies its
		// extra effect at the target's slot.
		switch (date.bubbleType) {
		case BubbleType.defulBubble:
			GameManger.JudageEliminateBubble_Deful(this);
			break;
		case BubbleType.dyeingBubble:
			GameManger.JudageEliminateBubble_Deful(this);
			GameManger.DyeingBubbleFunction(targetTransform.GetComponent<Item>().listPos);
			break;
		case BubbleType.expandBubble:
			GameManger.JudageEliminateBubble_Deful(this);
			GameManger.ExpandBubbleFunction(targetTransform.GetComponent<Item>().listPos);
			break;
		case BubbleType.two_colorBubble:
			GameManger.JudageEliminateBubble_Deful(this);
			GameManger.Two_colorBubbleFuntion(targetTransform.GetComponent<Item>().listPos);
			break;
		}
	}
	
	void PassiveObstacle(ItemDate date){
		switch (date.obstacleType) {
		// The air bubble dies paying nothing itself, the fixed score is added directly, and the
		// shot keeps flying.
		case ObstacleType.airBubble:
			targetTransform.GetComponent<Item>().ToDeath(0);
			GameManger.AddScore(GameSetting.defulItemScore,targetTransform);
			break;
		case ObstacleType.acceleratedDecline:
			Item acceleratedDeclinItem=targetTransform.GetComponent<Item>();
			// The shot takes the target's slot; ToDeath frees that slot before BubbleTrigger
			// registers the shot in it.
			listPos=acceleratedDeclinItem.listPos;
			acceleratedDeclinItem.ToDeath();
			BubbleTrigger();
			GameManger.JudageEliminateBubble_Deful(this);
			BubbleMove.AcceleratedDecline();
			break;
		case ObstacleType.poison:
			BubbleTrigger();
			GameManger.GameOver();
			break;
		default:
			BubbleTrigger();
			GameManger.JudageEliminateBubble_Deful(this);
			break;
		}
	}
	
	/// <summary>
	/// 标准触发泡泡状态
	/// </summary>
	void BubbleTrigger(){
		isInitiative = false;
		// Stops physics and eases from the impact point toward the slot. listPos must already be
		// set, since both the target position and AddItemToList read it.
		myTransform.localEulerAngles = Vector3.zero;
		rigidbody2D.velocity = Vector3.zero;
		if (rigidbody2D != null) {
			Destroy (rigidbody2D);
		}
		myPos = GameManger.GetListVector3Pos (listPos);
		toPos = myTransform.localPosition;
		GameManger.AddItemToList (this);
		//以触发点为中心波及周围泡泡
		GameManger.BubbleSpread (listPos, 60, moveDirection);

	}
	
	/// <summary>
	/// 触发钢球特殊死亡
	/// </summary>
	void SteelBallDeath(){
		// Has GameManger process the grid through ProcessVacantBubble and SearchNullHorBubble,
		// then destroys the ball.
		GameManger.ProcessVacantBubble (GameManger.getAllItems);
		GameManger.SearchNullHorBubble();
		ObjectPool.HideItem(this);
	}
	
	/// <summary>
	/// 发动火箭泡
	/// </summary>
	/// <param name="targetDate">Target date.</param>
	void FlameFunction(ItemDate targetDate){
		// Only non-blocking targets are consumed; a blocking one does nothing here, and the flame
		// keeps following its waypoints.
		if (GameManger.GetItemFromListPos (targetTransform.GetComponent<Item> ().listPos) != null) {
			if(BobbleTools.IsNoBlockingItem(targetDate)){
				NoBlockingItem(targetDate);
			}
		}
	}

	/// <summary>
	/// 炸弹属性功能
	/// </summary>
	/// <param name="targetDate">Target date.</param>
	void BombFunction(ItemDate targetDate){
		// A blocking target makes the bomb land and explode; a non-blocking one is consumed
		// instead.
		if (GameManger.GetItemFromListPos (targetTransform.GetComponent<Item> ().listPos) != null) {
			if(!BobbleTools.IsNoBlockingItem(targetDate)){
				BombDeath();
			}else{
				NoBlockingItem(targetDate);
			}
		}
	}
	
	/// <summary>
	/// 炸弹爆炸
	/// </summary>
	void BombDeath(){
		BombDeath (null);
	}
	
	void BombDeath(ItemListPosition bombListPos){
		// Registers first so that listPos is a real slot, runs the blast at bombListPos or at that
		// slot, then removes the bomb's own entry before destroying it.
		BubbleTrigger();
		if (bombListPos == null) {
			GameManger.BombPropsFunction (listPos);
		} else {
			GameManger.BombPropsFunction(bombListPos);
		}
		GameManger.RemoveItemInList (listPos);
		ObjectPool.HideItem(this);
	}
	
	/// <summary>
	/// 加分
	/// </summary>
	void AddScoreAndGold(int score){
		AddScoreAndGold (score, 0);
	}

	void AddScoreAndGold(int score,int gold){
		// A score of zero or less does nothing; treasure uses a larger yellow shadowed label, and
		// a gold treasure also adds one to playerGold.
		if (score > 0) {
			if(itemDate.itemType==ItemType.treasure){
				//一次飞球会计算两次加分，这是因为捡到宝箱后的下坠和特效一起才算完成了GameManger.TreasureAward
				//所以只限制显示的次数，而不是分值的多少！
				if(itemDate.treasureType==TreasureType.gold){
					PlayerDate.playerGold++;
				}
					FontSetting fontSetting=new FontSetting();
					fontSetting.fontSize=35;
					fontSetting.fontColor=Color.yellow;
					fontSetting.fontEffect=UILabel.Effect.Shadow;
					GameManger.AddScore(score,transform,fontSetting);
			}else{
				GameManger.AddScore(score,transform);
			}
		}
	}
	
	/// <summary>
	/// 无弹性物体处理
	/// </summary>
	void NoBlockingItem(ItemDate targetDate){
		if (targetDate.itemType == ItemType.treasure) {
			GameManger.TreasureAward(targetTransform.GetComponent<Item>());
		}else{
			// The target dies through ToDeath(0), so its own death does not pay this score again.
			GameManger.AddScore(GameSetting.defulItemScore,targetTransform);
			targetTransform.GetComponent<Item>().ToDeath(0);
		}
	}
	
	/// <summary>
	/// 添加死亡粒子特效
	/// </summary>
	void AddDeathParticle(){
		if (BobbleTools.IsAirBubble(itemDate)) {
			AudionManger.inter.Play("GORE Splat Hit Bubbles (mono)");
			ObjectPool.AddParticle("AirBubbleBomb",myTransform.position);
		} else {
			AudionManger.inter.Play("GuoDong_Luo");
			ParticleSystem death= ObjectPool.AddParticle("BubbleBomb",myTransform.position);
			// Plain bubbles tint the burst with their own colour.
			if (itemDate.itemType == ItemType.bubble) {
				death.startColor = BobbleColor.GetColor (itemDate.bubbleColor);
			}
		}
	}
}
