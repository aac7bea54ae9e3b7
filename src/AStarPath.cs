using System.Collections.Generic;

/// <summary>
/// Search node; parent links back toward the start.
/// </summary>
public class PathPoint{
    public PathPoint parent;

    public ItemListPosition listPos;

    public int F { get; set; }

    public int G { get; set; }

    public int H { get; set; }
    /// <summary>
    /// 生成节点
    /// </summary>
    /// <param name="g">The cost from the start.</param>
    /// <param name="h">The estimated cost to the goal.</param>
    public static PathPoint Create(int g, int h)
    {
        // F is fixed here; setting G or H later leaves it unchanged.
        return new PathPoint { G = g, H = h, F = g + h };
    }
}

public class AStarPath : UnityEngine.MonoBehaviour {
    void Start() { 
    
    }
    void Update() { 
    
    }

    /// <summary>
    /// Path between two grid cells over the six neighbours, through cells that are empty or that a
    /// shot passes through; the goal may hold anything. Rows below the lower of the two ends are not
    /// searched. Returns the cells from the goal back to the start, or null with no path.
    /// </summary>
    public static List<ItemListPosition> Search(ItemListPosition start, ItemListPosition goal)
    {
        int lastRow = UnityEngine.Mathf.Max(start.vor, goal.vor);
        List<PathPoint> openList = new List<PathPoint>();
        List<ItemListPosition> closeList = new List<ItemListPosition>();
        PathPoint first = PathPoint.Create(0, GameManger.BubbleRadiusDistance(start, goal));
        first.listPos = start;
        openList.Add(first);
        while (openList.Count > 0)
        {
            PathPoint point = openList[0];
            for (int i = 1; i < openList.Count; i++)
            {
                if (openList[i].F < point.F)
                    point = openList[i];
            }
            if (point.listPos.Same(goal))
            {
                List<ItemListPosition> path = new List<ItemListPosition>();
                for (PathPoint p = point; p != null; p = p.parent)
                    path.Add(p.listPos);
                return path;
            }
            openList.Remove(point);
            closeList.Add(point.listPos);
            ItemListPosition[] around = GameManger.GetAroundAllItemListPos(point.listPos);
            for (int i = 0; i < around.Length; i++)
            {
                ItemListPosition pos = around[i];
                if (pos == null || pos.vor > lastRow || BobbleTools.ListContainsListPos(closeList, pos))
                    continue;
                Item item = GameManger.GetItemFromListPos(pos);
                if (item != null && !pos.Same(goal) && !BobbleTools.IsNoBlockingItem(item.itemDate))
                    continue;
                PathPoint old = openList.Find(p => p.listPos.Same(pos));
                if (old != null && old.G <= point.G + 1)
                    continue;
                if (old != null)
                    openList.Remove(old);
                PathPoint next = PathPoint.Create(point.G + 1, GameManger.BubbleRadiusDistance(pos, goal));
                next.listPos = pos;
                next.parent = point;
                openList.Add(next);
            }
        }
        return null;
    }
}
