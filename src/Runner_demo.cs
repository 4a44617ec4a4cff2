/// <summary>
/// Static die counter; as a static field it keeps its value across scene loads.
/// </summary>
public class Runner_demo{
    static public int die_cnt;
}
