/*
 * Streams the current level's rows into the grid, starting from the last row and working upward.
 * Start prepares the object pool and the level data. Each Update loads rows according to the game
 * mode. Once no rows remain and crowObject is null, it reports a level pass at the crown's stored
 * position.
 */
using UnityEngine;

public class BobbleReaTimeLevelLoading : MonoBehaviour {

    public Item item;
    BobbleLevelDate levelDate;

    static int loadRowNumber;
    public static int getLoadRowNumber { get { return loadRowNumber; } }

    Transform crowObject;
    ItemListPosition crowListPos;

    void Start()
    {
        ObjectPool.Init();
        GameManger.InitCurLeveDate();

        levelDate = GameManger.curLevelDate;
        // Counts down as rows load; -1 means every row of this level has been placed.
        loadRowNumber = levelDate.itemVerticalCount - 1;
    }

    void LoadItem()
    {
        // An odd counter loads two rows and an even one loads one. From 4 it loads row 4 and stops
        // at 3, then rows 3 and 2 leave 1, then rows 1 and 0 leave -1.
        if (BobbleTools.IsOddNumber(loadRowNumber))
        {
            AddHorItem();
            AddHorItem();
        }
        else
        {
            AddHorItem();
        }
    }

    void AddHorItem()
    {
        if (loadRowNumber >= 0)
        {
            // Empty cells stay null, so the array has one slot per column.
            Item[] items = new Item[levelDate.horizontalItemCount];

            for (int i = 0; i < levelDate.horizontalItemCount; i++)
            {
                if (!levelDate.GetItemDate(loadRowNumber, i).isNull)
                {
                    Item item = ObjectPool.AddItem(levelDate.GetItemDate(loadRowNumber, i));

                    item.listPos = new ItemListPosition(loadRowNumber, i);
                    item.transform.localPosition = GameManger.GetListVector3Pos(item.listPos);
                    item.transform.localScale = Vector3.one;

                    item.myPos = item.transform.localPosition;
                    item.toPos = item.myPos;


                    if (BobbleTools.IsCrown(item.itemDate))
                    {
                        crowObject = item.transform;
                        // A separate copy of the crown's position is kept for the LevelPass call
                        // after crowObject becomes null.
                        crowListPos = new ItemListPosition(item.listPos.vor, item.listPos.hor);
                    }

                    items[i] = item;
                }
            }
            GameManger.AddItemToTopList(items);
            loadRowNumber--;
        }
        else
        {
            Debug.Log("NOTE：" + "LoadRowNumber is Zer0");
        }
    }

    void Update()
    {
        switch (GameSetting.gameMode)
        {
            case GameMode.DefulMode:
                DefulModeLoad();
                break;
            case GameMode.UnlimitedMode:
                UnlimitedModeLoad();
                break;
        }

        if (loadRowNumber < 0 && crowObject == null)
        {
            if (!GameManger.gameOver && !GameManger.gamePass)
            {
                GameManger.LevelPass(crowListPos);
            }
        }
    }

    void DefulModeLoad()
    {
        // New rows are added only while ItemRoot sits below overspillHideHeight and
        // GameManger.eliminateItemCount is 0.
        if (ItemRoot.inter.transform.position.y < GameSetting.overspillHideHeight)
        {
            if (loadRowNumber >= 0)
            {
                if (GameManger.eliminateItemCount == 0)
                    LoadItem();
            }
        }
    }

    void UnlimitedModeLoad()
    {
        if (loadRowNumber < 4)
        {
            if (GameManger.curLevelNumber < GameManger.curLevelContainer.levelDates.Count - 1)
            {
                GameManger.curLevelNumber++;
                levelDate = GameManger.curLevelDate;

                // Keeps the counter's odd or even parity when switching levels. From 3, a next
                // level with 12 rows restarts at 11, and one with 11 rows restarts at 9.
                if (BobbleTools.IsSameOddEven(loadRowNumber, levelDate.itemVerticalCount - 1))
                {
                    loadRowNumber = levelDate.itemVerticalCount - 1;
                }
                else
                {
                    loadRowNumber = levelDate.itemVerticalCount - 2;
                }
            }
        }
        else
        {
            DefulModeLoad();
        }
    }
}
