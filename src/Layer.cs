/// <summary>
/// 物体所在的层（gameObject.layer）。AIPlayer 用 ~Layer.Item_Obs 当射线的层遮罩，
/// 那只排除了第 2、3 层，这些层都不用它们。
/// </summary>
public static class Layer
{
    public const int Item_Jump = 8;
    public const int Diamonds = 9;
    public const int IncreaseSpeed = 10;
    public const int End = 11;
    public const int Item_Obs = 12;
    public const int Gold = 13;
    public const int Pig = 14;
}
