/*
 * Runs the grid state of a bubble-shooter level as static members, plus a MonoBehaviour singleton
 * that holds the level data and the floating-text HUD and does per-frame work. Rows of Item slots
 * sit in items, row 0 at the top and odd rows offset by half a cell. Converters map between slot,
 * ItemRoot-local and world positions, and neighbour and distance helpers walk this offset grid. A
 * landed shot gets its slot from GetAddToListPos, and a flood fill then queues same-colour
 * clusters of three or more in eliminateItems. Update waits for the bubble at curJudageListPos to
 * settle, then destroys the queue with delays that grow with distance, drops groups no longer
 * linked to row 0 and trims empty bottom rows. Prop and treasure handlers, scoring, level pass and
 * game over all work on the same grid, queue and flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManger : MonoBehaviour {

	/// <summary>
	/// Index into levelContainer.levelDates for curLevelDate and its neighbours. Nothing checks its
	/// range, so it must be a valid index whenever those properties are read.
	/// </summary>
	public static int curLevelNumber = 0;
	/// <summary>
	/// Update skips the elimination queue while this is set. LevelPass and GameOver set it, and
	/// only InitCurLeveDate clears it.
	/// </summary>
	public static bool gameOver = false; //判断游戏是否结束
    public static bool gamePuash = false;//判断游戏是否暂停
    public static bool gamePass = false;//判断游戏关卡是否通过

    //关卡编辑器
    public BobbleLevelContainer levelContainer;

    /// <summary>
    /// Template that Start clones once under HUDRoot.go. The clone's HUDText becomes the static
    /// curHUD that every ShowHUD call writes to.
    /// </summary>
    public HUDText hudText;

    public Transform bottomPos;

    //主单例
    private static GameManger _inter;
    /// <summary>
    /// The first access outside a scene builds a persistent GameManger and copies the level
    /// container from the BobbleLevelContainer resource into it. The new object stays inactive
    /// until its levelContainer is set, so that Awake finds it.
    /// </summary>
    public static GameManger inter {
        get {
            if (_inter == null) {
                GameObject go = new GameObject();
                go.SetActive(false);
                go.AddComponent<GameManger>();
                go.name = "GameManger";
                _inter = go.GetComponent<GameManger>();
                _inter.levelContainer = (Resources.Load("BobbleLevelContainer", typeof(GameObject)) as GameObject).GetComponent<BobbleLevelContainer>();
                //controller
                GameObject newLevelPrefab = Instantiate(_inter.levelContainer.gameObject) as GameObject;
                // The instantiated copy, not the prefab loaded from Resources, becomes
                // levelContainer, so runtime changes to level data go to a scene object.
                // DontDestroyOnLoad keeps both the copy and the manager across scene loads.
                DontDestroyOnLoad(newLevelPrefab);
                _inter.levelContainer = newLevelPrefab.GetComponent<BobbleLevelContainer>();
                DontDestroyOnLoad(go); 
                go.SetActive(true);
            }
            return _inter;
        }
    }
    /// <summary>
    /// Reads through inter, so the first access from any caller may build the persistent manager.
    /// </summary>
    public static BobbleLevelContainer curLevelContainer {
        get {
            return inter.levelContainer;
        }
    }
	public static BobbleLevelDate curLevelDate {
		get {
			return inter.levelContainer.levelDates[curLevelNumber];
		}
	}
    public static BobbleLevelDate nextLevelDate {
        get {
            // With 5 levels and curLevelNumber 4, index 5 is out of range and the current level
            // (4) comes back instead.
            if (curLevelNumber+1 < inter.levelContainer.levelDates.Count) {
                return inter.levelContainer.levelDates[curLevelNumber+1];
            }
            return curLevelDate;
        }
    }
    public static BobbleLevelDate nextToNextLevelDate {
        get {
            // With 5 levels and curLevelNumber 3, index 5 is out of range, so the current level 3
            // is returned, not the last level 4.
            if (curLevelNumber + 2 < inter.levelContainer.levelDates.Count)
            {
                return inter.levelContainer.levelDates[curLevelNumber + 2];
            }
            return curLevelDate;
        }
    }
    //游戏中物品时使用，进入游戏玩法，需要重新初始化关卡数据
    public static void InitCurLeveDate() {
        // Clears the flags, the score, every grid row and the elimination queue. curLevelNumber
        // and curJudageListPos keep their values, so run this before a level's rows are added, not
        // after.
        gameOver = false;
        gamePuash = false;
        gamePass = false;
        gameScore = 0;
        items.Clear();
        eliminateItems.Clear();
    }

    //当前场景中物品管理链表
    private static List<Item[]> items = new List<Item[]>();
    /// <summary>
    /// items holds one array of bubbleHorQuantity slots per grid row, with null for an empty slot.
    /// This getter flattens it top to bottom and left to right, skipping nulls, into a new list
    /// each call. Callers such as ProcessVacantBubble can therefore remove from the result without
    /// touching the grid.
    /// </summary>
    public static List<Item> getAllItems {
        get {
            List<Item> itemList = new List<Item>();
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = 0; j < items[i].Length; j++)
                {
                    if (items[i][j] != null)
                        itemList.Add(items[i][j]);
                }
            }
            return itemList;
        }
    }
    /// <summary>
    /// Counts every row, including blank bottom rows that SearchNullHorBubble has not yet trimmed;
    /// curRowTotal returns the same value.
    /// </summary>
    public static int inSceneItemRow {
        get {
            return items.Count;
        }
    }
    /// <summary>
    /// Rejects, with only a log line, any row whose length differs from bubbleHorQuantity, because
    /// every other method indexes rows up to that width.
    /// </summary>
    public static void AddItemToTopList(Item[] item){
		if (item.Length != GameSetting.bubbleHorQuantity) {
			Debug.Log("NumberError! now number is"+item.Length);
			return;
		}
		// Inserting at index 0 pushes every existing row down by one, so each item's stored
		// listPos is off by one until RowItemPosition rewrites it from its new slot.
		items.Insert (0, item);
        BubbleMove.MoveTopOneCell();
        RowItemPosition();
	}
    /// <summary>
    /// Appends at most one row, so item.listPos.vor must be no more than one past the last row; hor
    /// must be below bubbleHorQuantity.
    /// </summary>
    public static void AddItemToList(Item item){
		if (item.listPos.vor >= items.Count) {
            items.Add(new Item[GameSetting.bubbleHorQuantity]);
		}
		// Overwrites whatever is in the slot; an item already there is neither moved nor killed.
		items [item.listPos.vor] [item.listPos.hor] = item;
	}
    public static void RemoveItemInList(ItemListPosition listPos) {
        if (GetItemFromListPos(listPos) != null)
        {
            // The item is unparented before its slot is cleared; an empty slot leaves both
            // untouched.
            items[listPos.vor][listPos.hor].transform.parent = null;
            items[listPos.vor][listPos.hor] = null;
        }
    }
    //计算场景中一共有几行子弹
    public static int curRowTotal {
        get {
            return items.Count;
        }
    }
    //计算本行关卡配置中共几行
    public static int curLevelRowTotal {
        get {
            // Row count from the level configuration, as opposed to curRowTotal, which counts rows
            // currently in the scene.
            return curLevelDate.itemVerticalCount;
        }
    }
	//计算子弹运动终点坐标
	public static ItemListPosition GetAddToListPos(Vector3 objPos, Vector3 targetObjPos, ItemListPosition itemPos) {
        
		Vector3 dir = objPos - targetObjPos;
		// dir points from the struck bubble to the shot, so its angle from up is 0 to 180 degrees.
		// Below 60 the shot attaches to the row above, from 60 up to 120 to the same row, and from
		// 120 to 180 to the row below. The shot's x against the target's x picks the left or right
		// side.
		float angle = Vector3.Angle (Vector3.up, dir);
		ItemListPosition pos = ItemListPosition.zero;
		if (angle >= 0 && angle < 60)
		{
			if (objPos.x < targetObjPos.x)
			{
				// On the offset grid, an odd row's upper-left neighbour shares its hor index,
				// while an even row's upper-left neighbour is at hor-1. This matches
				// GetAroundItemListPos. At a side wall, where that slot is missing, the shot takes
				// the other upper slot.
				if (BobbleTools.IsOddNumber(itemPos.vor) || itemPos.hor - 1 < 0)
				{
					pos = new ItemListPosition(itemPos.vor - 1, itemPos.hor);
				}
				else
				{
					pos = new ItemListPosition(itemPos.vor - 1, itemPos.hor - 1);
				}
			}
			else
			{
				// On the right side, an odd row's upper-right neighbour is hor+1 and an even row's
				// is hor. An odd row in the last column has no upper-right slot and falls back to
				// hor.
				if (BobbleTools.IsOddNumber(itemPos.vor) && itemPos.hor + 1 <= GameSetting.bubbleHorLastNO)
				{
					pos = new ItemListPosition(itemPos.vor - 1, itemPos.hor + 1);
				}
				else
				{
					pos = new ItemListPosition(itemPos.vor - 1, itemPos.hor);
				}
			}
		}
		else if (angle >= 60 && angle < 120)
		{
			if (objPos.x < targetObjPos.x)
			{
                // A side hit goes to the horizontal neighbour. At the wall, where none exists, the
                // shot drops to the row below in the same column; for example, a left hit on (3,0)
                // lands at (4,0).
                if (itemPos.hor - 1 >= 0)
                {
                    pos = new ItemListPosition(itemPos.vor, itemPos.hor - 1);
                }
                else
                {
                    pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
                }
            }
			else
			{
                if (itemPos.hor + 1 <= GameSetting.bubbleHorLastNO)
                {
                    pos = new ItemListPosition(itemPos.vor, itemPos.hor + 1);
                }
                else
                {
                    pos = new ItemListPosition(itemPos.vor +1, itemPos.hor);
                }
            }
		}
		else if (angle >= 120 && angle <= 180)
		{
			if (objPos.x < targetObjPos.x)
			{
				if (BobbleTools.IsOddNumber(itemPos.vor))
				{
					pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
				}
				else
				{
					pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor - 1);
				}
			}
			else
			{
				if (BobbleTools.IsOddNumber(itemPos.vor))
				{
					pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor + 1);
				}
				else
				{
					pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
				}
            }
            // These lower slots match BottomLeft and BottomRight in GetAroundItemListPos. Where
            // that slot would cross a side wall, the shot keeps the same hor in the row below: a
            // left hit under an even row at (2,0) gives (3,0).
            if (objPos.x < targetObjPos.x)
            {
                if (BobbleTools.IsOddNumber(itemPos.vor))
                {
                    pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
                }
                else
                {
                    if (itemPos.hor - 1 >= 0)
                    {
                        pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor - 1);
                    }
                    else
                    {
                        pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
                    }
                }
            }
            else
            {
                if (BobbleTools.IsOddNumber(itemPos.vor))
                {
                    if (itemPos.hor + 1 <= GameSetting.bubbleHorLastNO)
                    {
                        pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor + 1);
                    }
                    else
                    {
                        pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
                    }
                }
                else
                {
                    pos = new ItemListPosition(itemPos.vor + 1, itemPos.hor);
                }
            }
        }

        // A chosen slot that is already filled is pushed one row down in the same column, so (4,2)
        // taken becomes (5,2).
        if (GetItemFromListPos(pos) != null) {
            pos = new ItemListPosition(pos.vor + 1, pos.hor);
        }
        if (pos == ItemListPosition.zero)
            Debug.Log ("Pos is Zero!");
		return pos;
	}
    //按物品列表坐标计算地图坐标
    public static Vector3 GetListVector3Pos(ItemListPosition listPos) {
        Vector2 tempPos = GetListVector2Pos(listPos);
        return new Vector3(tempPos.x, tempPos.y, 0);
    }
    public static Vector2 GetListVector2Pos(ItemListPosition listPos)
    {
        // Rows run downward as negative local y. Odd rows take their x from GameSetting's odd-row
        // helper, even rows from hor times bubbleHorSpace; for example, (2,3) gives x = 3 *
        // bubbleHorSpace and y = -2 * bubbleVorSpace. The Vector3 built here converts to the
        // Vector2 return type, dropping z.
        if (BobbleTools.IsOddNumber(listPos.vor))
        {
            return new Vector3(GameSetting.GetBubbleOddHorPos(listPos.hor), -listPos.vor * GameSetting.bubbleVorSpace, 0);
        }
        else
        {
            return new Vector3(listPos.hor * GameSetting.bubbleHorSpace, -listPos.vor * GameSetting.bubbleVorSpace, 0);
        }
    }

    //基于当前物品列表，获取物品坐标
    public static Vector3 GetListPosToWoldPos(ItemListPosition listPos) {
        Vector3 toPos = GetListVector3Pos(listPos);
        // Grid positions are local to ItemRoot, so moving or scaling ItemRoot moves the whole grid
        // in world space.
        return ItemRoot.inter.transform.TransformPoint(toPos);
    }
    //基于当前地图，获取物品列表坐标
    public static ItemListPosition GetListPosFromWoldPos(Vector3 woldPos)
    {
        Vector3 tempPos = ItemRoot.inter.transform.InverseTransformPoint(woldPos);
        // Local y is negative below the top row, so dividing by the row spacing and rounding picks
        // the nearest row as a negative number; a y of -3.2 spacings gives -3, which becomes row 3
        // after Mathf.Abs.
        int vor = Mathf.RoundToInt(tempPos.y/ GameSetting.bubbleVorSpace);
        int hor = 0;
        if (BobbleTools.IsOddNumber(vor))
        {
            // Odd rows are offset half a cell, so their column comes from a GameSetting helper
            // rather than a plain division.
            hor = GameSetting.GetBubbleOddHorListPos(tempPos);
        }
        else
        {
            hor = Mathf.RoundToInt(tempPos.x/ GameSetting.bubbleHorSpace);
        }
        return new ItemListPosition(Mathf.Abs(vor), Mathf.Abs(hor));
    }
    
    //基于当前物品列表，获取物品信息
    public static Item GetItemFromListPos(ItemListPosition listPos)
    {
        if (listPos != null)
        {
            // Only upper limits are tested: rows beyond the last grid row and columns at or past
            // bubbleHorQuantity give null, as do empty slots.
            if (listPos.vor < items.Count && listPos.hor < GameSetting.bubbleHorQuantity && items[listPos.vor][listPos.hor] != null)
            {
                return items[listPos.vor][listPos.hor];
            }
        }else{
            Debug.Log("ListPos is null!");
        }
        return null;
    }

    //取得范围内的全部物品
    public static List<Item> GetRadiusAroundItems(ItemListPosition listPos,int radius) {
        // Breadth-first walk out from listPos across neighbour positions, keeping every position
        // within radius by BubbleRadiusDistance. The walk passes through empty slots too, so the
        // area is not limited to connected bubbles. The centre item, when present, is always first
        // in the result, which BubbleSpread relies on.
        List<Item> itemList = new List<Item>();
        if (GetItemFromListPos(listPos) != null)
        {
            itemList.Add(GetItemFromListPos(listPos));
        }

        // The area within radius r holds 2r+1 cells in each row an even number of rows away and
        // 2r in the others; the search stops once all of them are found.
        int areaCount = (radius * 2 + 1) * (radius * 2 + 1) - (radius + 1) / 2 * 2;
        List<ItemListPosition> posList = new List<ItemListPosition>();
        posList.Add(listPos);
        // posList grows while this loop reads it, which gives breadth-first order without a
        // separate queue.
        for (int i = 0; i < posList.Count; i++) {

            ItemListPosition[] tempPosArray = GetAroundAllItemListPos(posList[i]);
            for (int j = 0; j < tempPosArray.Length; j++) {
                // Null marks a neighbour past a side wall or above row 0; positions already
                // visited are skipped so each cell is tested once.
                if (tempPosArray[j] == null || BobbleTools.ListContainsListPos(posList,tempPosArray[j]))
                    continue;
                bool listPosCountIsMore = posList.Count >= areaCount;
                if (!listPosCountIsMore)
                {
                    if (BubbleRadiusDistance(listPos, tempPosArray[j]) <= radius)
                    {
                        posList.Add(tempPosArray[j]);
                        if (GetItemFromListPos(tempPosArray[j]) != null)
                        {
                            itemList.Add(GetItemFromListPos(tempPosArray[j]));
                        }
                    }
                }
                else {
                    break;
                }
            }
            if (posList.Count >= areaCount) {
                break;
            }
        }
        //循环完毕，从原点开始寻找，判断该点是否超出半径，若未超出，继续循环，使范围内的泡泡加入链表
        return itemList;
    }
    //基于当前物品列表，返回周围物品物品信息
    public static Item[] GetAroundItems(ItemListPosition listPos)
    {
        return GetAroundItems(listPos, false);
    }//如果需要判断自己
    public static Item[] GetAroundItems(ItemListPosition listPos, bool includeSelf)
    {
        // Slot order is 0 top-left, 1 top-right, 2 left, 3 right, 4 bottom-left, 5 bottom-right. A
        // null entry means no neighbour position or an empty slot.
        Item[] itemArray = new Item[6]; 
        if (includeSelf) {
            itemArray = new Item[7];
            // The centre is read straight from items without a range check, so with includeSelf
            // the position must lie inside the grid.
            itemArray[6] = items[listPos.vor][listPos.hor];
        }
        itemArray[0] = GetAroundItem(listPos, GetItemPosType.TopLeft);
        itemArray[1] = GetAroundItem(listPos, GetItemPosType.TopRight);
        itemArray[2] = GetAroundItem(listPos, GetItemPosType.Left);
        itemArray[3] = GetAroundItem(listPos, GetItemPosType.Right);
        itemArray[4] = GetAroundItem(listPos, GetItemPosType.BottomLeft);
        itemArray[5] = GetAroundItem(listPos, GetItemPosType.BottomRight); 
        return itemArray;
    }
    public static Item[] GetAroundBottomItems(ItemListPosition listPos)
    {
        Item[] itemArray = new Item[2];
        return itemArray;
    }
    public static Item GetAroundItem(ItemListPosition listPos, GetItemPosType posType)
    {
        ItemListPosition itemPos = GetAroundItemListPos(listPos, posType);
        if (itemPos != null && GetItemFromListPos(itemPos) != null)
        {
            return GetItemFromListPos(itemPos);
        }
        return null;
    }
    //基于当前物品列表，返回周围物品坐标
    public static List<ItemListPosition> GetAroundAllItemPosList(ItemListPosition listPos) {
        // Null positions stay in the list, so it always holds six entries in the same order as
        // GetAroundItems.
        List<ItemListPosition> posList = new List<ItemListPosition>();
        posList.Add(GetAroundItemListPos(listPos, GetItemPosType.TopLeft));
        posList.Add(GetAroundItemListPos(listPos, GetItemPosType.TopRight));
        posList.Add(GetAroundItemListPos(listPos, GetItemPosType.Left));
        posList.Add(GetAroundItemListPos(listPos, GetItemPosType.Right));
        posList.Add(GetAroundItemListPos(listPos, GetItemPosType.BottomLeft));
        posList.Add(GetAroundItemListPos(listPos, GetItemPosType.BottomRight));
        return posList;
    }
    public static ItemListPosition[] GetAroundAllItemListPos(ItemListPosition listPos) {
        return GetAroundAllItemListPos(listPos, false);
    }
    /// <summary>
    /// With includeSelf the centre position goes last, at index 6; ExpandBubbleFunction reads it
    /// from the last index.
    /// </summary>
    public static ItemListPosition[] GetAroundAllItemListPos(ItemListPosition listPos,bool includeSelf) {
        ItemListPosition[] posArray = new ItemListPosition[6];
        if (includeSelf) {
            posArray = new ItemListPosition[7];
            posArray[6] = listPos;
        }
        posArray[0] = GetAroundItemListPos(listPos, GetItemPosType.TopLeft);
        posArray[1] = GetAroundItemListPos(listPos, GetItemPosType.TopRight);
        posArray[2] = GetAroundItemListPos(listPos, GetItemPosType.Left);
        posArray[3] = GetAroundItemListPos(listPos, GetItemPosType.Right);
        posArray[4] = GetAroundItemListPos(listPos, GetItemPosType.BottomLeft);
        posArray[5] = GetAroundItemListPos(listPos, GetItemPosType.BottomRight);
        return posArray;
    }
    //基于当前物品列表，获取物品坐标
    public static ItemListPosition GetAroundItemListPos(ItemListPosition listPos, GetItemPosType posType)
    {
        // Returns null only where the neighbour would cross a side wall or lie above row 0; lower
        // neighbours are returned even past the last grid row. For even row (2,0), TopLeft and
        // BottomLeft are null, TopRight is (1,0) and BottomRight is (3,0).
        switch (posType)
        {
            case GetItemPosType.TopLeft:
                if (listPos.vor == 0 || (!BobbleTools.IsOddNumber(listPos.vor) && listPos.hor == 0))
                    return null;
                if (BobbleTools.IsOddNumber(listPos.vor))
                {
                    return new ItemListPosition(listPos.vor - 1, listPos.hor);
                }
                else
                {
                    return new ItemListPosition(listPos.vor - 1, listPos.hor - 1);
                }
            case GetItemPosType.TopRight:
                if (listPos.vor == 0 || (BobbleTools.IsOddNumber(listPos.vor) && listPos.hor == GameSetting.bubbleHorLastNO))
                    return null;
                if (BobbleTools.IsOddNumber(listPos.vor))
                {
                    return new ItemListPosition(listPos.vor - 1, listPos.hor + 1);
                }
                else
                {
                    return new ItemListPosition(listPos.vor - 1, listPos.hor);
                }
            case GetItemPosType.Left:
                if (listPos.hor == 0)
                    return null;
                return new ItemListPosition(listPos.vor, listPos.hor - 1);
            case GetItemPosType.Right:
                if (listPos.hor == GameSetting.bubbleHorLastNO)
                    return null;
                return new ItemListPosition(listPos.vor, listPos.hor + 1);
            case GetItemPosType.BottomLeft:
                if (!BobbleTools.IsOddNumber(listPos.vor) && listPos.hor == 0)
                    return null;
                if (BobbleTools.IsOddNumber(listPos.vor))
                {
                    return new ItemListPosition(listPos.vor + 1, listPos.hor);
                }
                else
                {
                    return new ItemListPosition(listPos.vor + 1, listPos.hor - 1);
                }
            case GetItemPosType.BottomRight:
                if (BobbleTools.IsOddNumber(listPos.vor) && listPos.hor == GameSetting.bubbleHorLastNO)
                    return null;
                if (BobbleTools.IsOddNumber(listPos.vor))
                {
                    return new ItemListPosition(listPos.vor + 1, listPos.hor + 1);
                }
                else
                {
                    return new ItemListPosition(listPos.vor + 1, listPos.hor);
                }
            default:
                return null;
        }
    }
    //计算泡泡到指定泡泡距离
    public static int BubbleRadiusDistance(ItemListPosition pos1, ItemListPosition pos2) {
        if (pos1 == null || pos2 == null)
            return 1;

        // Columns are doubled so that odd rows, offset half a cell, land on odd values: (2,1) maps
        // to 2 and (3,1) to 3.
        int hor1 = BobbleTools.IsOddNumber(pos1.vor) ? pos1.hor * 2 + 1 : pos1.hor * 2;
        int hor2 = BobbleTools.IsOddNumber(pos2.vor) ? pos2.hor * 2 + 1 : pos2.hor * 2;
        int horD = Mathf.Abs(hor1 - hor2);
        int vorD = Mathf.Abs(pos1.vor*2 - pos2.vor*2);
        int maxD = Mathf.Max(horD, vorD);
        // Rows are doubled on the same scale, and the larger gap is halved and rounded up. (2,1)
        // to (3,1) gives max(1,2) = 2, so 1. (2,1) to (2,4) gives 6, so 3. A null position yields
        // 1.
        return Mathf.CeilToInt(maxD / 2.0f);
    }

    //判断添加泡泡后，是否需要消除
    public static int eliminateItemCount {
        get {
            return eliminateItems.Count;
        }
    }
    private static float eliminateWaitTime;
    /// <summary>
    /// Filled by the shot and prop handlers and drained by Update through ToEliminateBubble;
    /// DoEliminateBubble and InitCurLeveDate empty it. Its first element anchors the combo text.
    /// </summary>
    private static List<Item> eliminateItems = new List<Item>();
    private static List<Item> eliminateItemsAround = new List<Item>();
	/// <summary>
	/// Handles a landed bubble. Its same-colour cluster is found, air bubbles next to it are killed
	/// and treasures next to it are awarded whatever the cluster size. A cluster of three or more
	/// is queued for Update to destroy; otherwise floating groups drop at once.
	/// </summary>
	public static void JudageEliminateBubble_Deful(Item item)
	{
        // Also sets curJudageListPos to the landed item, which later serves as the settle check in
        // Update and the origin for death delays.
        List<Item> bubbleList = JudageEliminateBubble(item, null);
		Item[] itemArray = GetAroundItems (item.listPos);
		for (int i = 0; i < itemArray.Length; i++) {
			if (itemArray[i] != null)
			{
				if (BobbleTools.IsAirBubble(itemArray[i].itemDate))
				{
					itemArray[i].ToDeath(GameSetting.defulItemScore);
				}
				if (itemArray[i].itemDate.itemType == ItemType.treasure)
				{
					TreasureAward(itemArray[i]);
				}
			}

		}
		// The queue is only filled here. Destruction waits for Update to see the landed bubble
		// settle, which gives BubbleMove.HitUp's motion time to play.
		if (bubbleList.Count >= 3)
		{
			eliminateWaitTime = Time.time;
			eliminateItems.AddRange(bubbleList);
            BubbleMove.HitUp();
		}
		else
		{
            // No match, so a bubble outside the bounds checked by BubbleMove ends the game.
            // Floating groups are still dropped and empty rows trimmed afterwards.
            if (BubbleMove.overspill)
            {
                GameOver();
            }
			ProcessVacantBubble(getAllItems);
			SearchNullHorBubble();
		}
	}
    /// <summary>
    /// Flood-fills from item through neighbours that IsSameBubble accepts and returns the cluster.
    /// curJudageListPos is set to curItem's position when curItem is given, otherwise to item's.
    /// The early type check returns an empty list only when all three of its tests hold.
    /// </summary>
    public static List<Item> JudageEliminateBubble(Item item,Item curItem){
		List<Item> itemList = new List<Item> ();
		List<Item> otherList = new List<Item> ();
        //只能判断完全泡泡
		if (item.itemDate.itemType != ItemType.bubble && item.itemDate.bubbleType != BubbleType.defulBubble && item.itemDate.bubbleType != BubbleType.two_colorBubble)
			return itemList;
        //判断是那个泡泡附加
        if(curItem == null)
            curJudageListPos = new ItemListPosition(item.listPos.vor, item.listPos.hor);
        else
            curJudageListPos = new ItemListPosition(curItem.listPos.vor, curItem.listPos.hor);
        // Every neighbour is compared with itemList[0], the seed, not with the item it was reached
        // from. The match rule is therefore fixed by the seed's colours.
        itemList.Add (item);
		for (int i = 0; i < itemList.Count; i++) {
			Item[] itemArray = GetAroundItems (itemList[i].listPos);
			for (int j = 0; j < itemArray.Length; j++) {
				if (itemArray [j] != null && !itemList.Contains (itemArray [j])) {
					bool value = IsSameBubble (itemList [0].itemDate, itemArray [j].itemDate);
					if (value)
					{
						itemList.Add(itemArray [j]);
					}else if(!otherList.Contains(itemArray [j])){
                        otherList.Add(itemArray[j]);
                    }
				}
			}
		}
        // curItem is moved or inserted to the front even if its colour did not match, and so
        // counts toward the three. A two-colour shot next to a pair of red bubbles, seeded from
        // one of them, yields shot, red, red: three items.
        if (curItem != null)
        {
            if (itemList.Contains(curItem))
            {
                itemList.Remove(curItem);
            }
            itemList.Insert(0, curItem);
        }
        return itemList;
	}
    //判断两个泡泡是否是同一种类型
    private static bool IsSameBubble(ItemDate item01, ItemDate item02)
    {
        //确认是同一个泡泡
        if (item01.itemType == ItemType.bubble && item01.bubbleType == BubbleType.two_colorBubble && item02.itemType == ItemType.bubble && item02.bubbleType == BubbleType.defulBubble)
        {
            // The test is order-sensitive, with item01 the seed. A two-colour seed against a plain
            // bubble matches either of its colours, and the next case covers the reverse.
            if (item02.bubbleColor == item01.bubbleColor || item02.bubbleColor == item01.bubbleColor02)
            {
                return true;
            }
        }
        if (item02.itemType == ItemType.bubble && item02.bubbleType == BubbleType.two_colorBubble && item01.itemType == ItemType.bubble && item01.bubbleType == BubbleType.defulBubble)
        {
            if (item01.bubbleColor == item02.bubbleColor || item01.bubbleColor == item02.bubbleColor02)
            {
                return true;
            }
        }
        if (item01.itemType == ItemType.bubble && item01.bubbleType == BubbleType.two_colorBubble && item02.itemType == ItemType.bubble && item02.bubbleType == BubbleType.two_colorBubble)
        {
            if (item01.bubbleColor == item02.bubbleColor || item01.bubbleColor == item02.bubbleColor02 || item01.bubbleColor02 == item02.bubbleColor02 || item02.bubbleColor == item01.bubbleColor02)
            {
                return true;
            }
        }
        //如果是四方泡特效泡泡，是那个都消除
        if (item02.itemType == ItemType.props && item02.propsType == PropsType.colorBubble)
        {
            // A colour prop as item02 matches any seed, so it joins every cluster it touches.
            return true;
        }
        //判定泡泡是普通或者扩张状态
        if (item01.itemType == ItemType.bubble && item02.itemType == ItemType.bubble)
        {
            // Plain match: both are bubbles, item02 is default or expanding, and the primary
            // colours are equal. A two-colour item02 matches only through the earlier cases.
            if (item02.bubbleType == BubbleType.defulBubble || item02.bubbleType == BubbleType.expandBubble)
            {
                if (item01.bubbleColor == item02.bubbleColor)
                {
                    return true;
                }
            }
        }
        return false;
    }
    //判断当前集合遍历的点是否符合被消除条件,如果符合添加到被消除泡泡集合中
    //消除动画是到底后循环遍历并做出标记
    //消除当前被标记的泡泡。
    private static void ToEliminateBubble(){
        // Order matters: the queued cluster is destroyed first, then groups cut off by it are
        // dropped, then empty bottom rows are trimmed.
        DoEliminateBubble();
        ProcessVacantBubble(getAllItems);
        SearchNullHorBubble();
    }
    //消除泡泡
    private static ItemListPosition curJudageListPos;
    private static void DoEliminateBubble() {
        FontSetting font = new FontSetting();
        font.fontSize = 40;
        // Combo text by cluster size: 9 to 11 shows yellow ohWell, 12 to 15 orange great, and 16
        // or more red perfect; 8 or fewer show nothing.
        if (eliminateItems.Count > 8 && eliminateItems.Count < 12)
        {
            font.fontColor = Color.yellow;//ohWell
            ShowHUD(GameLanguage.GetText(Languages.ohWell), eliminateItems[0].transform, font);
        }
        else if (eliminateItems.Count >= 12 && eliminateItems.Count < 16)
        {
            font.fontColor = BobbleColor.orange;//great
            ShowHUD(GameLanguage.GetText(Languages.great), eliminateItems[0].transform, font);
        }
        else if(eliminateItems.Count >= 16)
        {
            font.fontColor = BobbleColor.red;//perfect
            ShowHUD(GameLanguage.GetText(Languages.perfect), eliminateItems[0].transform, font);
        }
        AudionManger.inter.Play("BubbleEliminate");
        for (int i = 0; i < eliminateItems.Count; i++) {
            if (eliminateItems[i] != null) {
                // Distance from the landed bubble sets both delay and score. The landed bubble
                // itself (distance 0, raised to 1) dies at once, and a bubble 3 cells away waits
                // 0.2 s and scores 3 * defulItemScore.
                int radiusCount = BubbleRadiusDistance(curJudageListPos, eliminateItems[i].listPos);
                if (radiusCount <= 0)
                {
                    radiusCount = 1;
                }
                float delayTime = (radiusCount - 1) / 10f;
                eliminateItems[i].ToDeath(delayTime, GameSetting.defulItemScore*radiusCount);
            }
        }
        curLevelDate.UpdateLevel();
        // Emptying the queue stops Update from running the elimination again on the next frame.
        eliminateItems.Clear();
    }
    //寻找所有位数全部为空的行，并移除。
    public static void SearchNullHorBubble() {
        // Walks up from the bottom row and stops at the first row holding any item, so only
        // trailing empty rows go. Rows [A, empty, B, empty, empty] become [A, empty, B].
        for (int i = items.Count-1; i >= 0; i--)
        {
            bool isNull = true;
            for (int j = 0; j < GameSetting.bubbleHorQuantity; j++)
            {
                if (items[i][j] != null)
                {
                    isNull = false;
                    break;
                }
            }
            if (!isNull)
                break;
            items.RemoveAt(i);
        }
    }
    //寻找传入的集合中当前所有泡泡到顶部的路径，没有发现路径，就给场景添加这些物品
    //遍历完毕后，调用搜寻空行的方法，此为强制消除效果
    public static void ProcessVacantBubble(List<Item> judageList)
    {
        // Each IsVacantBubble call removes the whole group connected to judageList[i], that item
        // included. The i-- keeps the loop at index 0 until the list is empty, testing each
        // connected group exactly once.
        for (int i = 0; i < judageList.Count; i++)
        {
            if (judageList.Count > 0)
            {
                IsVacantBubble(judageList[i], judageList);
                i--;
            }
        }
    }
    //针对指定物品的处理寻找方法
    //遍历指定物品的周围物品，如果周围有没有赋值过的物品就添加到集合中，
    //然后遍历集合中的物品，如果物品已经存入全部物品集合中或者集合中有该物
    //品，不重新赋值集合，要是没有超出该集合就赋值集合并将物品存入集合中。
    //给集合中搜索列表值最小值，如果不为0，就遍历该集合
    //遍历该集合时，集合中的物品移除全部物品集合，并添加物品到消除集合中
    private static void IsVacantBubble(Item obj, List<Item> judageList)
    {
        // Gathers every item connected to obj, of any type, by breadth-first walk. The group
        // counts as floating unless some member sits in row 0.
        List<Item> itemList = new List<Item>();
        itemList.Add(obj);
        bool hasVacant = true;
        for (int i = 0; i < itemList.Count; i++)
        {
            Item[] itemArray = GetAroundItems(itemList[i].listPos);
            for (int j = 0; j < itemArray.Length; j++)
            {
                if (itemArray[j] != null && !itemList.Contains(itemArray[j])) {
                        itemList.Add(itemArray[j]);
                }
            }
            if (itemList[i].listPos.vor == 0)
            {
                hasVacant = false;
            }
        }
        if (hasVacant)
        {
            FontSetting font = new FontSetting();
            font.fontSize = 40;
            // Same combo thresholds as DoEliminateBubble, counted on the whole falling group.
            if (itemList.Count > 8 && itemList.Count < 12)
            {
                font.fontColor = Color.yellow;//ohWell
                ShowHUD(GameLanguage.GetText(Languages.ohWell), itemList[0].transform, font);
            }
            else if (itemList.Count >= 12 && itemList.Count < 16)
            {
                font.fontColor = BobbleColor.orange;//great
                ShowHUD(GameLanguage.GetText(Languages.great), itemList[0].transform, font);
            }
            else if (itemList.Count >= 16)
            {
                font.fontColor = BobbleColor.red;//perfect
                ShowHUD(GameLanguage.GetText(Languages.perfect), itemList[0].transform, font);
            }
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            // Taking the group out of judageList stops ProcessVacantBubble from testing its other
            // members again.
            if (judageList.Contains(itemList[i]))
            {
                judageList.Remove(itemList[i]);
            }
            if (hasVacant)
            {
                AudionManger.inter.Play("BubbleDrop",false,true);
                int radiusCount = BubbleRadiusDistance(curJudageListPos, itemList[i].listPos);
                if (radiusCount <= 0)
                {
                    radiusCount = 1;
                }
                // Unlike DoEliminateBubble there is no minus one: a falling bubble 2 cells from
                // curJudageListPos waits 0.2 s and scores 2 * defulItemScore.
                float delayTime = radiusCount / 10f;
                int score;
                if (itemList[i].itemDate.itemType == ItemType.treasure)
                {
                    // TreasureAward removes and kills the treasure itself; the rest of the cluster
                    // still drops.
                    TreasureAward(itemList[i], false, delayTime);
                    continue;
                }
                else
                {
                   score = GameSetting.defulItemScore*radiusCount;
                }
                itemList[i].ToDeath(true, delayTime, score);
            }
        }
        // Runs after every group tested, whether it fell or stayed anchored.
        curLevelDate.UpdateLevel();
    }
	//泡泡散开,由于只是触动，所以点前的集合中和物体本体只保留自己
	public static void BubbleSpread(ItemListPosition point){
        // Uses a spread force of 5 and no extra direction.
        BubbleSpread(point, 5, Vector3.zero);
	}
    public static void BubbleSpread(ItemListPosition point,float spreadForce)
    {
        BubbleSpread(point, spreadForce, Vector3.zero);
    }
    public static void BubbleSpread(ItemListPosition point, float spreadForce, Vector3 forceDir)
    {
        if (GetItemFromListPos(point) != null)
        {
            // The radius is always 5, whatever the force. The centre item is entry 0, because the
            // point was just checked to hold an item.
            List<Item> itemArray = GetRadiusAroundItems(point, 5);
            for (int i = 0; i < itemArray.Count; i++)
            {
                if (itemArray[i] != null)
                {
                    int radiusCount = BubbleRadiusDistance(point, itemArray[i].listPos);
                    if (radiusCount <= 0)
                    {
                        radiusCount = 1;
                    }
                    // For the centre item the offset is zero, and Unity normalizes a zero vector
                    // to zero, so the centre moves only along forceDir.
                    Vector3 dir = (itemArray[i].myPos - GetItemFromListPos(point).myPos).normalized + forceDir.normalized;
                    float toPos_y = spreadForce / radiusCount;
                    if (i == 0) {
                        // Others are pushed spreadForce divided by their distance: with force 5, a
                        // bubble 2 cells away moves 2.5 units, and a negative force pulls toward
                        // the centre.
                        toPos_y = spreadForce;
                    }
                    // The target is measured from the current local position, not from myPos, so
                    // repeated spreads add up.
                    itemArray[i].toPos = itemArray[i].transform.localPosition + dir.normalized*toPos_y;
                }else {
                    Debug.Log(i);
                }
            }
        }
    }
    public static void RowItemPosition() {
        // Rewrites listPos from each item's slot and recomputes myPos for it. toPos and
        // localPosition keep their offsets from the old myPos, so an item 0.3 above its old rest
        // spot stays 0.3 above the new one.
        for (int i = 0; i < items.Count; i++) {
            for (int x = 0; x < GameSetting.bubbleHorQuantity; x++) {
                ItemListPosition listPos = new ItemListPosition(i, x);
                if (GetItemFromListPos(listPos) != null) {
                    Item item = GetItemFromListPos(listPos);
                    item.listPos = listPos;
                    Vector3 toDirOff = item.toPos - item.myPos;
                    Vector3 localOff = item.transform.localPosition - item.myPos;
                    item.myPos = GetListVector3Pos(listPos);

                    item.toPos = toDirOff + item.myPos;
                    item.transform.localPosition = localOff + item.myPos;
                }
            }
        }
    }
    //泡泡变化方法
    //染色泡泡-正常泡泡
    //检查周围八边和自己，是否有颜色是自己点击泡泡的泡泡，如果有就改变自己和该泡泡的类型。
    public static void DyeingBubbleFunction(ItemListPosition listPos)
    {
        // The item at listPos must exist, since its colour is read directly. The centre (index 6)
        // and its bubble or colour-prop neighbours are all replaced with plain bubbles of that
        // colour.
        Item[] itemArray = GetAroundItems(listPos, true);
        ItemDate itemDate = BobbleTools.GetBubbleDate(BubbleType.defulBubble, GetItemFromListPos(listPos).itemDate.bubbleColor);
        for (int i = 0; i < itemArray.Length; i++)
        {
            if (itemArray[i] != null && (itemArray[i].itemDate.itemType == ItemType.bubble || (itemArray[i].itemDate.itemType == ItemType.props && itemArray[i].itemDate.propsType == PropsType.colorBubble)))
            {
                ItemListPosition itemListPos = new ItemListPosition(itemArray[i].listPos.vor, itemArray[i].listPos.hor);
                Vector3 oldPos = itemArray[i].transform.localPosition;
                // Killed with no score. A new pooled item takes the same slot through
                // AddItemToList and is given its grid position together with the old local
                // position.
                itemArray[i].ToDeath(false, 0, 0);

                Item item = ObjectPool.AddItem(itemDate);
                item.listPos = itemListPos;
                AddItemToList(item);
                item.SetPostion(GetListVector3Pos(item.listPos), oldPos);
            }
        }
    }
    //扩张泡泡-正常泡泡
    //获取十二点钟方向的泡泡类型进行添加泡泡到全部周围泡泡（考虑和探测时的双色泡泡的颜色检测）
    //再次检测时，进行染色
    public static void ExpandBubbleFunction(ItemListPosition listPos)
    {
        if (GetItemFromListPos(listPos) == null)
        {
            return;
        }
        // Index 6, the last, is the centre itself, which also serves as aToItem.
        ItemListPosition[] itemArray = GetAroundAllItemListPos(listPos, true);
        ItemDate itemDate = BobbleTools.GetBubbleDate(BubbleType.defulBubble, GetItemFromListPos(listPos).itemDate.bubbleColor);
        Item aToItem = GetItemFromListPos(itemArray[itemArray.Length-1]);
        for (int i = 0; i < itemArray.Length; i++)
        {
            // Edge neighbours come back null and get no bubble. The catch keeps one bad slot from
            // stopping the rest.
            try
            {
                Item item = GetItemFromListPos(itemArray[i]);
                if (item == null && itemArray[i] != null)
                {
                    Item addItem = ObjectPool.AddItem(itemDate);
                    addItem.listPos = itemArray[i];
                    addItem.transform.localScale = Vector3.one;
                    addItem.myPos = GetListVector3Pos(addItem.listPos);
                    // New bubbles get their own cell as myPos but start at the centre's rest
                    // position.
                    addItem.toPos = aToItem.myPos;
                    addItem.transform.localPosition = addItem.toPos;
                    AddItemToList(addItem);
                }
                else{
                    // The centre, the only filled slot this branch changes, is converted to a
                    // plain bubble of its own colour.
                    if (i == itemArray.Length-1)
                    {
                        item.itemDate = itemDate;
                        item.LoadDate();
                    }
                }
            }
            catch {
                Debug.Log("ListPos is null!");
            }
        }
        // A negative force pulls the bubbles within radius 5 toward the centre.
        BubbleSpread(aToItem.listPos, -80);
    }
    //四方泡泡-四方泡泡
    //被动触发所有的类型泡泡，被触发落下的泡泡，要判定周围是否有四方泡泡（概率触发）
    //自身附加概率泡泡
    //爆炸泡泡-爆炸泡泡
    //给范围内的全部泡泡设置死亡，伤害加成为与爆炸中心的距离。
    //定时器需要到下一行出发。
    public static void BombPropsFunction(ItemListPosition listPos)
    {
        // Clears the area within radius 2, up to 23 cells, around listPos. Floating groups are
        // then dropped and empty rows trimmed.
        AudionManger.inter.Play("BombEliminate");
        Vector3 pos = GetListPosToWoldPos(listPos);
        ObjectPool.AddParticle("BombProps",pos);
        List<Item> itemArray = GetRadiusAroundItems(listPos, 2);
        for (int i = 0; i < itemArray.Count; i++)
        {
            // Only items that BobbleTools accepts for bomb death are hit, and treasures go through
            // TreasureAward for their own removal and score.
            if (BobbleTools.IsBombToDeathItem(itemArray[i].itemDate))
            {
                if (itemArray[i].itemDate.itemType == ItemType.treasure)
                {
                    TreasureAward(itemArray[i]);
                }else{
                    int radiusCount = BubbleRadiusDistance(listPos,itemArray[i].listPos);
                    if(radiusCount<=0){
                        radiusCount = 1;
                    }
                    // Clearing the slot before ProcessVacantBubble makes the later drop check
                    // treat the cell as empty; the score is defulItemScore times the distance,
                    // with 0 raised to 1.
                    RemoveItemInList(itemArray[i].listPos);
                    itemArray[i].ToDeath(GameSetting.defulItemScore * radiusCount);
                }
            }
        }
        ProcessVacantBubble(getAllItems);
        SearchNullHorBubble();
    }
    //双色泡泡-双色泡泡
    //效果是本次填放附加的颜色与与之相连的正常泡泡的颜色重新判定。
    //只接受场景中的泡泡
    public static void Two_colorBubbleFuntion(ItemListPosition listPos)
    {
        // Runs a flood fill from each plain or two-colour neighbour, with the two-colour bubble at
        // listPos forced to the front. Clusters of three or more are added to eliminateItems; the
        // Update settle check and HitUp decide when they go.
        Item item = GetItemFromListPos(listPos);
        Item[] itemArray = GetAroundItems(listPos);
        for (int i = 0; i < itemArray.Length; i++)
        {
            if (itemArray[i] != null && itemArray[i].itemDate.itemType == ItemType.bubble)
            {
                if (itemArray[i].itemDate.bubbleType == BubbleType.defulBubble || itemArray[i].itemDate.bubbleType == BubbleType.two_colorBubble)
                {
                    // Each call resets curJudageListPos to listPos, so delays are measured from
                    // the two-colour bubble.
                    List<Item> itemList = JudageEliminateBubble(itemArray[i], GetItemFromListPos(listPos));
                    if (itemList.Count >= 3)
                    {
                        // Neighbours in one cluster find it again; each item is queued once.
                        for (int j = 0; j < itemList.Count; j++)
                        {
                            if (!eliminateItems.Contains(itemList[j]))
                                eliminateItems.Add(itemList[j]);
                        }
                        eliminateWaitTime = Time.time;
                    }
                }
            }

        }
    }
    //四方泡泡-彩色泡泡
    //调用本泡泡为基础，检查与附属的彩色泡泡的周围所有的泡泡，如果颜色相同，就判定。
    public static void ColorBubbleFuntion(ItemListPosition listPos)
    {
        //将自己的判定添加到全局消除泡泡队列中，调用该集合的方法判定周围或延伸的所有泡泡。
        Item[] itemArray = GetAroundItems(listPos);
        // Queues clusters as Two_colorBubbleFuntion does, then settles the shot itself, as
        // JudageEliminateBubble_Deful does.
        for (int i = 0; i < itemArray.Length; i++)
        {
            if (itemArray[i] != null && itemArray[i].itemDate.itemType == ItemType.bubble)
            {
                if (itemArray[i].itemDate.bubbleType == BubbleType.defulBubble || itemArray[i].itemDate.bubbleType == BubbleType.two_colorBubble)
                {
                    List<Item> itemList = JudageEliminateBubble(itemArray[i], GetItemFromListPos(listPos));
                    if (itemList.Count >= 3)
                    {
                        // Neighbours in one cluster find it again; each item is queued once.
                        for (int j = 0; j < itemList.Count; j++)
                        {
                            if (!eliminateItems.Contains(itemList[j]))
                                eliminateItems.Add(itemList[j]);
                        }
                        eliminateWaitTime = Time.time;
                    }
                }
            }
        }
        // The count covers the whole queue, including items queued before this call.
        if (eliminateItems.Count >= 3)
        {
            eliminateWaitTime = Time.time;
            BubbleMove.HitUp();
        }
        else
        {
            if (BubbleMove.overspill)
            {
                GameOver();
            }
            ProcessVacantBubble(getAllItems);
        }
    }
    //泡泡变化结束

    //宝物奖励
    public static int TreasureAward(Item date)
    {
        return TreasureAward(date, false);
    }
    public static int TreasureAward(Item date, bool getScore)
    {
        return TreasureAward(date, getScore, 0f);
    }
    public static int TreasureAward(Item date, bool getScore, float deathTime)
    {
        // With getScore true, gold, chest and star only return their score and nothing changes.
        // The crown case ignores getScore and always passes the level.
        switch (date.itemDate.treasureType)
        {
            case TreasureType.gold:
                if (getScore)
                {
                    return GameSetting.defulItemScore;
                }
                // The gold trail is a child of the UI panel, placed at the treasure's world
                // position.
                GameObject goldTailing = NGUITools.AddChild(GameUI.uiPanel.gameObject, Resources.Load("Particle/GoldTailing", typeof(GameObject)) as GameObject);
                goldTailing.transform.position = date.transform.position;
                AudionManger.inter.Play("8BIT RETROCoin");
                RemoveItemInList(date.listPos);
                date.ToDeath(GameSetting.defulItemScore, deathTime);
                break;
            case TreasureType.chest:
                if (getScore)
                {
                    return GameSetting.chestItemScore;
                }
                RemoveItemInList(date.listPos);
                date.ToDeath(GameSetting.chestItemScore, deathTime);
                break;
            case TreasureType.star:
                if (getScore)
                {
                    return GameSetting.starItemScore;
                }
                RemoveItemInList(date.listPos);
                date.ToDeath(GameSetting.starItemScore, deathTime);
                break;
            case TreasureType.crown:
                // LevelPass clears every item from the grid, the crown's slot included.
                LevelPass(date.listPos);
                if (date != null)
                {
                    date.ToDeath();
                }
                break;
        }
        // Reached after any case that acts, and for the crown, so the caller always receives
        // defulItemScore there.
        return GameSetting.defulItemScore;
    }

    //超级道具泡泡--冲刀道具
    //让场景中泡泡向上运动，如果运动时判定完全触碰到传送门就停止运动。
    //道具功能
    //使用冲刀
    //道具数量消耗
    //执行冲刀功能，并销毁道具，执行Next晃动动画。
    //调用全局泡泡移动功能类，制定向上调用，遍历全部集合，并执行判定，更新大小。
    public static void DoRiseProps()
    {
        // Needs at least one rise prop; one is spent and saved before BubbleMove.Rise runs.
        if (PlayerDate.playerRiseNumber - 1 >= 0)
        {
            AudionManger.inter.Play("UI Animate Dirty Whistle Appear (stereo)");
            PlayerDate.playerRiseNumber--;
            PlayerDate.Save();
            BubbleMove.Rise();
        }else{
            TipsUI.Show(GameLanguage.GetText(Languages.game_PropsLack));
        } 
    }
    //使用炸弹
    //双击触发道具使用动画，并改变状态。根据当前光标位置，计算发射方向，添加子弹。
    //判定道具数量，执行执行数量请求。
    public static bool CanFireFlameBomb() {
        // Spends and saves one flame bomb when at least one is left, and reports whether the
        // caller may fire it.
        if (PlayerDate.playerFlameNumber - 1 >= 0)
        {
            PlayerDate.playerFlameNumber--;
            PlayerDate.Save();
            return true;
        }
        else
        {
            TipsUI.Show(GameLanguage.GetText(Languages.game_PropsLack));
            return false; 
        }
    }
	//添加到游戏总分成
	public static int gameScore = 0;
    public static void AddScore(int score) {
        AddScore(score, null);
    }
    public static void AddScore(int score,Transform showTextPos)
    {
        AddScore(score, showTextPos,null);
    }
    public static void AddScore(int score, Transform showTextPos,FontSetting fontSetting)
    {
        // The score is always added; floating text appears only when a transform to follow is
        // given.
        gameScore += score;
        if (showTextPos != null)
        {
            
            ShowHUD(score.ToString(), showTextPos,fontSetting);
        }
    }
    //添加动画表现
    private static HUDText curHUD;
    public static void ShowHUD(string text, Transform fllowObj)
    {
        ShowHUD(text,fllowObj, null);
    }
    public static void ShowHUD(string text, Transform fllowObj, FontSetting fontSetting)
    {
        // curHUD is assigned only in Start, so this depends on Start having run with a HUD root
        // present.
        curHUD.Add(text, Color.white, 0f, fllowObj, true, fontSetting);
    }
    //战斗结束
    //战斗失败动画
    //往下推，触碰到墙壁停止
    //游戏胜利
    //征服传送门的物品努力上升
    //物品第一是加分
    //子弹激活
    //宝箱成功加得分，即使子弹未满。
    //奖杯胜利
    public static void LevelPass(ItemListPosition crown) {
        // Setting gameOver first stops Update from running queued eliminations during the
        // clear-out.
        gameOver = true;
        gamePass = true;
        GameOverUI.Show();
        AudionManger.inter.Play("LevelPass");
        AudionManger.inter.StopMusice();
        Vector3 pos = GetListPosToWoldPos(crown);
        Transform transform = ObjectPool.AddParticle("CrownBomb", pos).transform;
        // The particle is placed one unit lower in z than the crown's position.
        transform.position = new Vector3(pos.x, pos.y, pos.z - 1);
        if (GetItemFromListPos(crown) != null)
        {
            GetItemFromListPos(crown).gameObject.SetActive(false);
        }
        for (int i = 0; i < items.Count; i++)
        {
            for (int j = 0; j < GameSetting.bubbleHorQuantity; j++)
            {
                ItemListPosition tempPos = new ItemListPosition(i, j);
                // No minimum of 1 here: the crown's own cell gets 0 delay and 0 score, and a
                // bubble 5 away waits 1 s and scores 5 * defulItemScore.
                int radiusCount = BubbleRadiusDistance(crown, tempPos);
                if (GetItemFromListPos(tempPos) != null)
                {
                    GetItemFromListPos(tempPos).ToDeath(radiusCount / 5f, radiusCount* GameSetting.defulItemScore);
                    RemoveItemInList(tempPos);
                }
            }
        }
        curLevelDate.UpdateLevel();
        // Each slot was cleared above, so this trims every row.
        SearchNullHorBubble();
    }
    //失败动画
    //判断GameOver为真
    //按行从上到下，下降。
    //遇到方向墙壁停止。
    public static void GameOver()
    {
        // Setting gameOver stops queued eliminations in Update.
        gameOver = true;
        int row = 0;
        // Bottom row first, snaking: odd rows left to right, even rows right to left.
        for (int i = items.Count - 1; i >= 0; i--)
        {
            if (BobbleTools.IsOddNumber(i))
            {
                for (int j = 0; j < GameSetting.bubbleHorQuantity; j++)
                {
                    ItemListPosition tempPos = new ItemListPosition(i, j);
                    if (GetItemFromListPos(tempPos) != null)
                    {
                        // row counts bubbles, not rows, so each bubble falls 0.02 s after the
                        // previous one; 50 bubbles put the last at 0.98 s.
                        GetItemFromListPos(tempPos).ToDeath(true, row * 0.02f);
                        row++;
                    }
                }
            }
            else
            {
                for (int j = GameSetting.bubbleHorLastNO; j >= 0; j--)
                {
                    ItemListPosition tempPos = new ItemListPosition(i, j);
                    if (GetItemFromListPos(tempPos) != null)
                    {
                        GetItemFromListPos(tempPos).ToDeath(true, row*0.02f);
                        row++;
                    }
                }
            }
        }
        GameOverUI.Show();
        SearchNullHorBubble();

    }

	//游戏结束
	//加分
	//存储本关卡已通关等级
    public static void Save() {
        // Persistence lives in PlayerDate.
        PlayerDate.Save();
    }
    public static void Load() {
        PlayerDate.Load();
    }

    //调用重新加载脚本重新加载场景中的数据
    //重置场景中脚本中设置的数据
    void Awake(){
        // _inter must be set before curLevelDate is read, or the inter getter would build a second
        // manager. A manager placed in a scene brings levelContainer from its own field.
        _inter = this;
        curLevelDate.LoadDate();
        Load();
    }
	//读取local中本地存储
    void OnApplicationQuit() {
        // Saves on quit as well as when this component is destroyed.
        Save();
    }
    void OnDestroy() {
        Save();
    }
    void Start()
    {
        // curHUD is static, so only the first manager to start creates the HUD clone.
        if (curHUD == null) {
            if (HUDRoot.go == null)
            {
                // Only this component is destroyed; its GameObject stays.
                Destroy(this);
                return;
            }
            else
            {
                GameObject aHUDText = NGUITools.AddChild(HUDRoot.go, hudText.gameObject);
                curHUD = aHUDText.GetComponentInChildren<HUDText>();
            }
        }
    }
	//加载游戏结束ui
	//加载游戏结束动画
	void Update () {
        // The queue is acted on only once the bubble at curJudageListPos is back within 10 units
        // of its rest position myPos. Until then, or while that slot is empty, the queue waits.
        if (!gameOver && eliminateItems.Count >= 3)
        {
            Item item = GetItemFromListPos(curJudageListPos);
            if (item != null)
            {
                if (Vector3.Distance(item.transform.localPosition, item.myPos) < 10f)
                {
                    ToEliminateBubble();
                }
                
            }
        }
	}
}
