/// <summary>
/// Plain data holder with two integers, Level and Price.
/// </summary>
public class ClickLevelData {
    public int Level;
    public int Price;
}
