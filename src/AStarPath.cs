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
}
